/// <summary>
/// The world-selection page with the chosen world; worlds count from 1.
/// </summary>
public class SelectWorld_BM : WolrdSelection
{
	public static int selectedWorld = 1;
}
