/*
 * Drives the main menu through the shared GameTest helpers and checks first-launch defaults, page
 * switching, level locking, world star totals, sound settings and the store. Each test writes
 * PlayerPrefs or static flags before OpenMainMenu, so the menu sees them when it opens. Obj
 * returning null stands for a page that is absent or inactive, and TapOn or direct handler calls
 * move between pages.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchOpensTheMenuAndPlayShowsLevelSelection()
	{
		OpenMainMenu();
		// On a fresh launch each of the five worlds has a progress key of 1 and a star string of
		// twenty '0' characters, one character per level.
		for (int w = 0; w < 5; w++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LevelsData[w]));
			Assert.Equal(new string('0', 20), PlayerPrefs.GetString(StoreManager.LevelStarsData[w]));
		}
		// An "ismute" value of 1 goes with full volume and 0 with silence, as the next tests
		// confirm.
		Assert.Equal(1, PlayerPrefs.GetInt("ismute"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Obj("MenuPage").activeSelf);
		Assert.Null(Obj("All_Levels"));
		Assert.Null(Obj("LevelSelectionPage"));

		Host.Run(0.5f);
		TapOn("playBtn");
		Assert.True(Obj("All_Levels").activeSelf);
		Assert.True(Obj("LevelSelectionPage").activeSelf);
		Assert.Null(Obj("MenuPage"));
	}

	[Fact]
	public void SavedMuteSilencesAndANextLevelVisitOpensLevelSelection()
	{
		PlayerPrefs.SetInt("ismute", 0);
		// With both static flags set, the menu opens straight at level selection and skips
		// MenuPage.
		BS_Menu.isFromNextscene = true;
		BS_Menu.isNextLevelClicked = true;
		OpenMainMenu();
		Assert.Equal(0f, AudioListener.volume);
		Assert.NotNull(Obj("All_Levels"));
		Assert.Null(Obj("MenuPage"));
	}

	[Fact]
	public void LevelButtonsLockAboveProgressAndOnlyUnlockedOnesOpenTheGarage()
	{
		// Progress 3 unlocks levels 1 to 3 of world one. The star string "31" followed by zeros
		// gives level 1 three stars, level 2 one star and level 3 none.
		PlayerPrefs.SetInt(StoreManager.LevelsData[0], 3);
		PlayerPrefs.SetInt(PlayerPrefManager.levelsUnlocked, 3);
		PlayerPrefs.SetString(StoreManager.LevelStarsData[0], "31" + new string('0', 18));
		OpenMainMenu();
		TapOn("playBtn");
		Host.Run(2f);
		// Reads the active state of the children Star1, Star2 and Star3 under the named level
		// button.
		bool[] Stars(string level) => System.Array.ConvertAll(new[] { 1, 2, 3 }, k => Obj(level).transform.Find("Star" + k).gameObject.activeSelf);
		Assert.Equal(new[] { true, true, true }, Stars("Level_1"));
		Assert.Equal(new[] { true, false, false }, Stars("Level_2"));
		Assert.Equal(new[] { false, false, false }, Stars("Level_3"));
		Assert.False(Obj("Level_3").GetComponent<LoadLevel>().isLocked);
		Assert.True(Obj("Level_4").GetComponent<LoadLevel>().isLocked);
		Assert.True(Obj("Level_4").transform.Find("Lock").gameObject.activeSelf);
		// The first four buttons' isLock flags are 0 for unlocked and 1 for locked, matching
		// progress 3.
		Assert.Equal(new[] { 0, 0, 0, 1 }, System.Array.ConvertAll(Obj("All_Levels").GetComponent<CreateLevelButtons_BM>().lvlButtons[..4], b => b.isLock));

		// A tap on a locked button only logs a message and opens no upgrade page.
		Assert.Contains("not bought", Logged(() => { TapOn("Level_4"); Host.Run(0.5f); }));
		Assert.Null(Obj("UpgradePage"));

		TapOn("Level_3");
		Host.Run(0.5f);
		Assert.NotNull(Obj("UpgradePage"));
		Assert.Equal(3, LevelSelection_BikeMaster.SelectedLevel);
		// SelectedLevel counts from 1 and levelToLoad from 0, so level 3 gives 2.
		Assert.Equal(2, LevelsManager.levelToLoad);

		// The page is hidden first so the checks below show whether OpenUpgrade opens it again.
		// Level 4 is above progress and is refused, while level 2 opens it.
		Obj("UpgradePage").SetActive(false);
		LevelSelection_BikeMaster.SelectedLevel = 4;
		LevelSelection_BikeMaster.Instance.OpenUpgrade();
		Assert.Null(Obj("UpgradePage"));
		LevelSelection_BikeMaster.SelectedLevel = 2;
		LevelSelection_BikeMaster.Instance.OpenUpgrade();
		Assert.NotNull(Obj("UpgradePage"));
	}

	/// <summary>
	/// Writes one star string per world in order, stores the coin count, opens the menu and then
	/// asks it to recompute the world page.
	/// </summary>
	static void ShowWorldsWith(int coins, params string[] stars)
	{
		for (int w = 0; w < stars.Length; w++) PlayerPrefs.SetString(StoreManager.LevelStarsData[w], stars[w]);
		PlayerPrefs.SetInt(StoreManager.SavedGameCoins, coins);
		OpenMainMenu();
		BS_Menu.Obj.ShowWorlds();
	}

	[Fact]
	public void WorldPageTotalsTheStarsAndUnlocksWorlds()
	{
		// Ten '3' characters give 30 stars out of 225, and the world key then reads 2.
		ShowWorldsWith(0, "33333333330000000000");
		Assert.Equal("30 / 225", BS_Menu.Obj.TotalStarCount.text);
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));

		// World one has 20 × 3 = 60 stars and world two has 10 × 3 + 10 × 1 = 40, for a total of
		// 100.
		ShowWorldsWith(0, new string('3', 20), "33333333331111111111");
		Assert.Equal(new[] { 60, 40, 0, 0, 0 }, BS_Menu.Obj.TotalaStarCount);
		Assert.Equal("100 / 225", BS_Menu.Obj.TotalStarCount.text);
		Assert.Equal(5, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));
	}

	[Fact]
	public void SavedCoinsCountOnlyWhenAboveTheStars()
	{
		// The stars come to 12 × 3 + 4 × 1 = 40. Ten coins are below that and are ignored. Fifty
		// coins are above it, so the total becomes 40 + 50 = 90.
		ShowWorldsWith(10, "33333333333311110000");
		Assert.Equal("40 / 225", BS_Menu.Obj.TotalStarCount.text);
		ShowWorldsWith(50, "33333333333311110000");
		Assert.Equal("90 / 225", BS_Menu.Obj.TotalStarCount.text);
		Assert.Equal(4, PlayerPrefs.GetInt(PlayerPrefManager.levels_Wa_Unlocked));
	}

	[Fact]
	public void SettingsShowAndFlipTheSavedSound()
	{
		// A saved 0 makes the settings page show the off sprite at zero volume. onClickSound flips
		// both values and the saved key.
		PlayerPrefs.SetInt("ismute", 0);
		OpenMainMenu();
		var menu = Obj("MenuPage").GetComponent<Menu_BikeMaster>();
		var settings = menu._settingsref;
		menu.onClicksettingsbtn();
		var icon = Obj("SoundBtn").GetComponent<UnityEngine.UI.Image>();
		Assert.Same(settings.soundOffSprite, icon.sprite);
		Assert.Equal(0f, AudioListener.volume);

		settings.onClickSound();
		Assert.Equal(1, PlayerPrefs.GetInt("ismute"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(settings.soundOnSprite, icon.sprite);

		// The privacy and more-games handlers are checked only through their log output.
		Assert.Contains("https://privacy.studio.example/", Logged(settings.onClickPrivacybtn));
		Assert.Contains("more games", Logged(settings.onClickMoregames));
		settings.onClickHome();
		Assert.Null(Obj("SettingsPage"));
	}

	[Fact]
	public void StorePageOpensAndClosesAndAPurchaseGrantIsSaved()
	{
		OpenMainMenu();
		UpgradePage_BikeMaster.instance.onClickstorebtn();
		Assert.NotNull(Obj("StorePage"));
		storePageNew.obj.onClickBackbtn();
		Assert.Null(Obj("StorePage"));

		// TP grants coins, and Relaunch proves that the 50000 was saved rather than only held in
		// memory.
		new GameObject("InApp").AddComponent<InApp>().TP();
		Relaunch();
		Assert.Equal(50000, StoreManager.GetCoins());
	}
}
