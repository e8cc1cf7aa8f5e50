using UnityEngine;

/// <summary>
/// PlayerPrefs key names for progress per world (highest unlocked level; one star digit a level)
/// and the star counts, and the coins kept under PlayerPrefManager.totalCoinsHave.
/// </summary>
public static class StoreManager
{
	public static string[] LevelsData = { "LevelsData_W1", "LevelsData_W2", "LevelsData_W3", "LevelsData_W4", "LevelsData_W5" };
	public static string[] LevelStarsData = { "LevelStarsData_W1", "LevelStarsData_W2", "LevelStarsData_W3", "LevelStarsData_W4", "LevelStarsData_W5" };
	public static string AllStarCount = "AllStarCount";
	public static string InAppStarCount = "InAppStarCount";
	public static string SavedGameCoins = "SavedGameCoins";

	/// <summary>
	/// saveNow (a purchase) writes the prefs at once.
	/// </summary>
	public static void AddCoins(int coins, bool saveNow = false)
	{
		PlayerPrefs.SetInt(PlayerPrefManager.totalCoinsHave, GetCoins() + coins);
		if (saveNow)
			PlayerPrefs.Save();
	}

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt(PlayerPrefManager.totalCoinsHave);
	}

	public static void DeductCoins(int coins)
	{
		AddCoins(-coins);
	}
}
