/// <summary>
/// The level being played, 0-based.
/// </summary>
public static class LevelsManager
{
	public static int levelToLoad;
}
