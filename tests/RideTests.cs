/*
 * Plays levels of the InGameNew scene to check fuel, crashes and the fail page, finish-line pay
 * and saves, star ratings, navigation after a level, pause, the back button and the start camera.
 * StartLevel, CrossFinish, Relaunch and RunUntilScene drive the scenes. Many checks read static
 * state on GameController, LevelComplte_BikeMaster, SoundManager and BackNavController, or
 * PlayerPrefs, so the order of calls inside each test matters.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RideTests : GameTest
{
	/// <summary>
	/// The fail page is up when LevelFail exists and plays its sound, PauseBtn is gone and
	/// Gamestatus reads "Levelfail".
	/// </summary>
	static void AssertFailPageShown()
	{
		Assert.NotNull(Obj("LevelFail"));
		Assert.True(Obj("LevelFail").GetComponent<AudioSource>().isPlaying);
		Assert.Null(Obj("PauseBtn"));
		Assert.Equal("Levelfail", GameController.Instance.Gamestatus);
	}

	[Fact]
	public void TheTankEmptiesInFortySecondsThenTheFailPageShows()
	{
		StartLevel(1);
		// At 39 s the fuel bar is between 1% and 5%. By 40.5 s the fail page has shown.
		Host.Run(39f, 0.1f);
		Assert.InRange(Obj("FuelBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.01f, 0.05f);
		Assert.Null(Obj("LevelFail"));
		Host.Run(1.5f, 0.1f);
		AssertFailPageShown();
		Assert.True(GameController.islevelfailed_kk);
		Assert.Null(Obj("UICamera(Controls)(Clone)"));
		// Crossing the finish after a failure pays nothing and shows no complete page.
		CrossFinish();
		Host.Run(2f);
		Assert.Equal(0, StoreManager.GetCoins());
		Assert.Null(Obj("LevelComplete"));

		StartLevel(1);
		// With ALLBIKES inactive, the fuel bar does not drain over five seconds.
		Obj("ALLBIKES").SetActive(false);
		float fuel = Obj("FuelBar").GetComponent<UnityEngine.UI.Image>().fillAmount;
		Host.Run(5f);
		Assert.Equal(fuel, Obj("FuelBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
	}

	[Fact]
	public void ACrashCostsScoreAndAStarDownToTheirFloors()
	{
		StartLevel(1);
		GameController.NotifyLevelFail();
		AssertFailPageShown();
		Assert.Equal(1400, GameController.levelscores[1]);
		Assert.Equal(2, LevelComplte_BikeMaster.StarCount);
		Assert.Equal(1, GameController.totalFails);
		// A second notice while islevelfailed_kk is still set is ignored, so score and fail count
		// stay the same.
		GameController.NotifyLevelFail();
		Assert.Equal(1400, GameController.levelscores[1]);
		Assert.Equal(1, GameController.totalFails);

		// Clearing the flag before each call makes every crash count. After nine crashes in all,
		// the score is 750 and the star count is 1.
		for (int crash = 0; crash < 8; crash++)
		{
			GameController.islevelfailed_kk = false;
			GameController.NotifyLevelFail();
		}
		Assert.Equal(750, GameController.levelscores[1]);
		Assert.Equal(1, LevelComplte_BikeMaster.StarCount);
	}

	[Fact]
	public void TheFinishLinePaysUnlocksRatesAndSaves()
	{
		OpenMainMenu();
		StartLevel(1);
		CrossFinish();
		// The complete page appears between 1.4 s and 1.6 s after the finish.
		Host.Run(1.4f);
		Assert.Null(Obj("LevelComplete"));
		Host.Run(0.2f);
		Assert.NotNull(Obj("LevelComplete"));
		Host.Run(4f);
		int coins = StoreManager.GetCoins();
		// Coins are the 1000 held before the level, plus the level score of 1500, plus a bonus
		// from 50 to 499. So the bonus is coins − 2500 and the total score is coins − 1000.
		Assert.InRange(coins, 1000 + 1500 + 50, 1000 + 1500 + 499);
		var texts = GameController.Instance.summaryTxts;
		Assert.Equal("Level Score : 1500", texts[2].text);
		Assert.Equal("Bonus Score : " + (coins - 2500), texts[1].text);
		Assert.Equal("Total Score : " + (coins - 1000), texts[0].text);
		Assert.All(new[] { "Star1", "Star2", "Star3" }, s => Assert.NotNull(Obj(s)));

		// Finishing again pays nothing more, and Relaunch shows the coins, the three stars and
		// progress 2 were saved.
		CrossFinish();
		Host.Run(2f);
		Assert.Equal(coins, StoreManager.GetCoins());
		Relaunch();
		Assert.Equal(coins, StoreManager.GetCoins());
		Assert.StartsWith("30", PlayerPrefs.GetString(StoreManager.LevelStarsData[0]));
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LevelsData[0]));
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));

		// A finish in world 2 raises only that world's key, from 3 to 4, and leaves world one at
		// 2.
		SelectWorld_BM.selectedWorld = 2;
		PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, 3);
		StartLevel(3);
		CrossFinish();
		Assert.Equal(4, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked));
		Assert.Equal(2, PlayerPrefs.GetInt(PlayerPrefManager.levelsUnlocked));
	}

	[Theory]
	[InlineData(3, '2', '3', 3)]
	[InlineData(2, '3', '3', 2)]
	[InlineData(2, '1', '2', 2)]
	[InlineData(1, '0', '1', 1)]
	[InlineData(1, '2', '2', 1)]
	public void StarsOnlyRaiseTheStoredRatingAndAlwaysShowWhatWasEarned(int earned, char stored, char saved, int shown)
	{
		// Index 1 of world one's string holds level 2's stars. The saved value is the larger of
		// earned and stored, while the shown stars are always the earned count. For example, 2
		// earned over a stored 3 keeps '3' but shows 2.
		PlayerPrefs.SetString(StoreManager.LevelStarsData[0], "0" + stored + new string('0', 18));
		StartLevel(2);
		var complete = GameController.Instance.lvlCompleteScriptRef;
		LevelComplte_BikeMaster.StarCount = earned;
		complete.ShowStarsData();
		Assert.Equal(saved, PlayerPrefs.GetString(StoreManager.LevelStarsData[0])[1]);
		Assert.Equal(shown, System.Array.FindAll(complete.Lv_stars, s => s.activeSelf).Length);
	}

	[Fact]
	public void AfterALevelNextReplayAndHomeGoWhereTheySay()
	{
		OpenMainMenu();
		StartLevel(1);
		var complete = GameController.Instance.lvlCompleteScriptRef;
		// Replay reloads InGameNew with a new complete script. NextLevel returns to level
		// selection, while GoHome returns to MenuPage.
		complete.Replay();
		Host.Run(0.1f);
		Assert.NotSame(complete, GameController.Instance.lvlCompleteScriptRef);
		Assert.Equal("InGameNew", Application.loadedLevelName);

		GameController.Instance.lvlCompleteScriptRef.NextLevel();
		RunUntilScene("MainMenu");
		Assert.NotNull(Obj("All_Levels"));

		StartLevel(1);
		GameController.Instance.lvlCompleteScriptRef.GoHome();
		RunUntilScene("MainMenu");
		Assert.NotNull(Obj("MenuPage"));
		Assert.Null(Obj("All_Levels"));
	}

	[Fact]
	public void TheFailScreenTakesTapsOnceReady()
	{
		OpenMainMenu();
		StartLevel(1);
		GameController.NotifyLevelFail();
		Host.Frame();
		// Right after a failure, the replay tap does nothing until MakeretryReadyTrue makes the
		// page ready.
		TapOn("Levelreplay");
		Host.Run(1f);
		Assert.Equal("InGameNew", Application.loadedLevelName);
		Assert.NotNull(Obj("LevelFail"));

		Obj("LevelFail").SendMessage("MakeretryReadyTrue");
		TapOn("Levelreplay");
		RunUntilScene("loadingpage");
		RunUntilScene("InGameNew");
		Assert.Equal(2, LevelComplte_BikeMaster.StarCount);

		GameController.NotifyLevelFail();
		Obj("LevelFail").SendMessage("MakeretryReadyTrue");
		TapOn("Home");
		RunUntilScene("MainMenu");
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndHidesTheControls()
	{
		OpenMainMenu();
		StartLevel(1);
		Host.Run(5f);
		var pause = GameController.Instance.pauseScriptRef;
		var sound = SoundManager.obj;
		// Pause stops time, mutes music, effects and bike, and removes the controls. Close undoes
		// all of this and restarts the looping bike sound.
		pause.Open();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(sound.musicSource.mute && sound.source1.mute && sound.bikeSource.mute);
		Assert.Null(Obj("UICamera(Controls)(Clone)"));
		pause.Close();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(sound.musicSource.mute || sound.source1.mute);
		Assert.True(sound.bikeSource.isPlaying && sound.bikeSource.loop);
		Assert.NotNull(Obj("UICamera(Controls)(Clone)"));
		// With ismutemusic set, Close leaves the music muted but unmutes the effects.
		SoundManager.ismutemusic = true;
		pause.Open();
		pause.Close();
		Assert.True(sound.musicSource.mute);
		Assert.False(sound.source1.mute);

		pause.Open();
		pause.Replay();
		RunUntilScene("loadingpage");
		RunUntilScene("InGameNew");
		GameController.Instance.pauseScriptRef.goHome();
		RunUntilScene("loadingpage");
		RunUntilScene("MainMenu");
	}

	/// <summary>A handler of a destroyed page would throw in Unity before back reaches the newest page.</summary>
	static void NoBackHandlerOfADestroyedPage() => Assert.All(BackHandlers(), h => Assert.True((Object)h.Target));

	/// <summary>
	/// Reads BackNavController's private static event by reflection and returns its handlers, or an
	/// empty array when none is attached.
	/// </summary>
	static System.Delegate[] BackHandlers() =>
		((System.Delegate)typeof(BackNavController).GetField("backfunctionEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))?.GetInvocationList() ?? new System.Delegate[0];

	[Fact]
	public void BackClosesTheNewestPageElseTheExitPopupPauses()
	{
		OpenMainMenu();
		LevelSelection_BikeMaster.Instance.worldSelectionRef.Open();
		// Back closes world selection and leaves MenuPage showing.
		Host.PressBack();
		Host.Frame();
		Assert.Null(Obj("WorldSelection"));
		Assert.NotNull(Obj("MenuPage"));

		StartLevel(1);
		NoBackHandlerOfADestroyedPage();
		Host.Run(5f);
		var pause = GameController.Instance.pauseScriptRef;
		pause.Open();
		pause.Open();
		// Opening pause twice leaves only one of its handlers attached.
		Assert.Single(BackHandlers(), h => ReferenceEquals(h.Target, pause));
		Host.PressBack();
		Host.Frame();
		Assert.Null(Obj("PausePage"));
		Assert.Equal(1f, Time.timeScale);

		// With no page open, back shows the exit popup, which stops time and hides the controls
		// until it is closed.
		Host.PressBack();
		Host.Frame();
		Assert.NotNull(Obj("ExitPopup"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(Obj("UICamera(Controls)(Clone)"));
		Ingameexit.obj.Closeexitpopupbtn();
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Obj("UICamera(Controls)(Clone)"));

		Host.PressBack();
		Host.Frame();
		// GotoMenu restores time, and no handler of a destroyed page is left attached.
		Ingameexit.obj.GotoMenu();
		RunUntilScene("MainMenu");
		Assert.Equal(1f, Time.timeScale);
		NoBackHandlerOfADestroyedPage();
	}

	[Fact]
	public void TheStartCameraGlidesFromItsStartAndTheControlsReturn()
	{
		StartLevel(1);
		Host.Run(0.25f);
		// At 0.25 s the camera is still at CamStartRef and the controls are absent. The camera
		// glides into the −299 to −200 x range by 3.25 s, and then the controls return while it
		// keeps moving right.
		Assert.Equal(Obj("CamStartRef").transform.position, Camera.main.transform.position);
		Assert.Null(Obj("UICamera(Controls)(Clone)"));
		Host.Run(3f);
		float x = Camera.main.transform.position.x;
		Assert.InRange(x, -299f, -200f);
		Host.Run(1.1f);
		Assert.NotNull(Obj("UICamera(Controls)(Clone)"));
		Assert.True(Camera.main.transform.position.x > x);
	}
}
