/// <summary>
/// Where the menu is: the daily challenge, or the created or downloaded user levels.
/// </summary>
public static class Menu
{
	public static bool Isdialymode, InCrateLvl, InDownloadLvl;
}
