/*
 * Drives the level editor, the tutorial, the user-level lists and the old menu through scenes
 * built from plain objects, then checks texts, active flags, positions and the saved prefs.
 * EditorScene wires one editor scene; LoadUserLevel runs it under the name LEVEL_USERS with a
 * saved total of 500, while Build runs the same builder under another name, and the editor answers
 * fails and finishes differently in the two. As with Unity's GameObject.Find, a null from Obj is
 * read as the object being hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class EditorTests : GameTest
{
	/// <summary>
	/// Builds what the editor code reaches: effects, a level-complete panel with three stars, a
	/// publish panel with its code text, the bike and its collision body, a finish line marked for
	/// the editor, and the controller wired to both panels and three summary texts.
	/// </summary>
	static void EditorScene()
	{
		var fx = Add<GameEffectsControler>("Effects");
		// Both effect fields share one array of three objects.
		fx.particleSystems = fx.EndParticleEffects = Many(3, i => Make("Fx", fx.gameObject));
		var done = Add<LevelComplte_BikeMaster>("LevelComplete");
		done.Lv_stars = Many(3, i => Make("Star", done.gameObject));
		var pub = Add<publishPop_BM>("Publish");
		pub.publishTxt = Add<Text>("Code", pub.gameObject);
		var bike = Add<RBike>("Bike");
		bike.UiControls = Make("Controls");
		Add<BoxCollider2D>("BikeCollisionBody", bike.gameObject);
		var edit = Add<MainView>("MainView").editView = Make("EditView");
		Add<LevelFinishTrigger>("FinishLine").isEditor = true;
		var ed = Add<LevelEditorController>("Editor");
		(ed.lvlCompleteScriptRef, ed.publishScriptRef) = (done, pub);
		ed.summaryTxts = Many(3, i => Add<Text>("Summary" + i, done.gameObject));
		// The three panels start inactive, so the tests can see them being shown.
		foreach (var go in new[] { done.gameObject, pub.gameObject, edit }) go.SetActive(false);
	}

	static void LoadUserLevel()
	{
		// The first stars slot gets twenty '0' characters, and 500 is the starting total that the
		// score assertions add to.
		PlayerPrefs.SetString(StoreManager.LevelStarsData[0], new string('0', 20));
		PlayerPrefs.SetInt(PlayerPrefManager.totalScore, 500);
		// The scene's name is what sets the user-level case apart; Build uses a different name.
		Host.RegisterScene("LEVEL_USERS", EditorScene);
		Host.LoadScene("LEVEL_USERS");
		Host.Frame();
	}

	/// <summary>
	/// Reads the prefs as they are now; after Relaunch this is what the saved file held.
	/// </summary>
	static int Total => PlayerPrefs.GetInt(PlayerPrefManager.totalScore);

	[Fact]
	public void TestRideScoresAFailReturnsToEditingAndPublishShowsTheCode()
	{
		LoadUserLevel();
		CrossFinish();
		// The panel is still hidden 1.4 s after the finish and is shown by 1.7 s.
		Host.Run(1.4f);
		Assert.Null(Obj("LevelComplete"));
		Host.Run(0.3f);
		Assert.True(Obj("LevelComplete").activeSelf);
		// Summary0 has a 16-character label, the width of "Total Score :   ", before the score;
		// with a score of 250, Summary2 must read "Total Score :   750".
		int score = int.Parse(TextOf("Summary0").Substring(16));
		Assert.InRange(score, 100, 499);
		Assert.Equal("Total Score :   " + (500 + score), TextOf("Summary2"));
		// Relaunch rereads the prefs file, so the new total must have been saved, not only set.
		Relaunch();
		Assert.Equal(500 + score, Total);
		// A second finish in the same scene adds nothing more to the total.
		CrossFinish();
		Host.Run(1.6f);
		Assert.Equal(500 + score, Total);

		// Under the other scene name a fail removes the bike and brings back the edit view, the
		// opposite of what LEVEL_USERS does in the next test.
		Build(EditorScene);
		Host.Frame();
		LevelEditorController.NotifyLevelFail();
		Assert.Null(Obj("Bike"));
		Assert.True(Obj("EditView").activeSelf);
		// ShowPublish writes the code it is given into the publish panel's text.
		Obj("Editor").GetComponent<LevelEditorController>().ShowPublish("XY12");
		Assert.Equal("XY12", TextOf("Code"));
	}

	[Fact]
	public void InLevelUsersAFailKeepsTheBikeElsewhereAFinishAddsNoScore()
	{
		LoadUserLevel();
		// In LEVEL_USERS a fail leaves the bike active and the edit view hidden.
		LevelEditorController.NotifyLevelFail();
		Assert.True(Obj("Bike").activeSelf);
		Assert.Null(Obj("EditView"));

		Build(EditorScene);
		Host.Frame();
		// Outside LEVEL_USERS a finish still shows the panel after 1.6 s, but Summary0 stays empty
		// and the total stays at 500.
		CrossFinish();
		Host.Run(1.6f);
		Assert.True(Obj("LevelComplete").activeSelf);
		Assert.Equal("", TextOf("Summary0"));
		Assert.Equal(500, Total);
	}

	static GameObject Btn(string name, GameObject parent = null) => Add<Button>(name, parent).gameObject;

	[Fact]
	public void TutorialLocksTheEditorShowsStepsAndTheFinishAdvancesIt()
	{
		Tutorialhelp t = null;
		Build(() =>
		{
			EditorScene();
			// The tutorial disables these five editor buttons when it starts.
			t = Add<Tutorialhelp>("Tutorial");
			(t.Inventorybtn, t.Snapbtn, t.Themebtn, t.Endpointbtn, t.Testlevelbtn) = (Btn("A"), Btn("B"), Btn("C"), Btn("D"), Btn("E"));
			t.Objlistpar = Make("ObjList");
			Btn("InventoryObj", t.Objlistpar);
			Btn("Rock", t.Objlistpar);
			t.Inventorylist = Add<ScrollRect>("Inventory").gameObject;
			t.HelpHolder = Make("HelpHolder");
			t.Help_images = Add<Image>("HelpImage", t.HelpHolder).gameObject;
			// Seven blank sprites: the first is shown at the start, and the finish crossings below
			// show sprites[img - 1].
			t.Help_images.AddComponent<TutSprite>().tutImages = Many(7, BlankSprite);
			t.Arrow = Make("Arrow", t.HelpHolder);
			t.okBtn = Make("Ok");
			t.okBtn.SetActive(false);
		});
		var image = t.Help_images.GetComponent<Image>();
		var sprites = t.Help_images.GetComponent<TutSprite>().tutImages;
		var scroll = t.Inventorylist.GetComponent<ScrollRect>();
		// Nothing shows at 0.98 s and everything shows by 1.02 s, so the tutorial starts between
		// the two.
		Host.Run(0.98f);
		Assert.False(t.HelpHolder.activeSelf);
		Host.Run(0.04f);
		foreach (var b in new[] { t.Inventorybtn, t.Snapbtn, t.Themebtn, t.Endpointbtn, t.Testlevelbtn })
			Assert.False(b.GetComponent<Button>().enabled);
		Assert.True(t.HelpHolder.activeSelf);
		Assert.Same(sprites[0], image.sprite);
		Assert.True(t.Arrow.activeSelf);
		Assert.Equal(new Vector3(-579, 72, 0), t.Arrow.transform.localPosition);
		// In the object list only InventoryObj stays clickable; Rock is locked.
		Assert.True(t.Objlistpar.transform.Find("InventoryObj").GetComponent<Button>().enabled);
		Assert.False(t.Objlistpar.transform.Find("Rock").GetComponent<Button>().enabled);
		Assert.True(scroll.enabled);
		// The inventory scroll is turned off again by 2.02 s.
		Host.Run(1f);
		Assert.False(scroll.enabled);

		// Each tuple is what one finish crossing plus 0.6 s should show. An img of 0 means the
		// help is hidden; otherwise sprites[img - 1] is shown with the help image at (x, y). For
		// example, (3, -383, 107) expects the third sprite at -383, 107, and the eighth crossing
		// shows sprites[6].
		foreach (var s in new (int img, float x, float y)[] { (0, 0, 0), (2, -401, 119), (2, -401, 119), (3, -383, 107), (4, -383, 107), (5, 0, 0), (0, 0, 0), (7, 0, 0) })
		{
			CrossFinish();
			Host.Run(0.6f);
			Assert.Equal(s.img > 0, t.HelpHolder.activeSelf);
			if (s.img == 0) continue;
			Assert.Same(sprites[s.img - 1], image.sprite);
			Assert.False(t.Arrow.activeSelf);
			Assert.Equal(new Vector3(s.x, s.y, 0), t.Help_images.transform.localPosition);
		}
		// After the last step the OK button shows, and no crossing ever brought up the
		// level-complete panel.
		Assert.True(t.okBtn.activeSelf);
		Assert.Null(Obj("LevelComplete"));
	}

	[Fact]
	public void UserLevelsOpenListsShowEntriesAndPlayOrEditSetFlags()
	{
		UserLevels_BM u = null;
		prevCreated made = null;
		prevDonloaded got = null;
		UserLevel_BM e = null;
		Build(() =>
		{
			u = Add<UserLevels_BM>("UserLevels");
			(u.userLevelsPop, u.createPop1, u.downloadPop) = (Make("Popup"), Make("MadePop"), Make("GotPop"));
			made = Add<prevCreated>("Made", u.createPop1);
			made.levelName = "AB12";
			made.createdlvlcode = Add<Text>("MadeCode", made.gameObject);
			got = Add<prevDonloaded>("Got", u.downloadPop);
			got.levelName = "CD34";
			got.downloadlvlcodetext = Add<Text>("GotCode", got.gameObject);
			// Each list holds one entry, and the opened popup must show that entry's levelName in
			// its code text.
			Add<SlidercreatelvlControlHorizontal>("MadeList").createdItems = new[] { made.gameObject };
			Add<SliderControlHorizontal>("GotList").downloadedItems = new[] { got.gameObject };
			e = Add<UserLevel_BM>("Entry");
			(e.Code, e.Name, e.totalPlays) = (Add<Text>("Code"), Add<Text>("Author"), Add<Text>("Plays"));
			e.tick = Make("Tick");
			foreach (var go in new[] { u.userLevelsPop, u.createPop1, u.downloadPop, made.gameObject, got.gameObject, e.tick }) go.SetActive(false);
		});
		Host.Frame();
		u.Open();
		Assert.True(u.userLevelsPop.activeSelf);
		u.Close();
		Assert.False(u.userLevelsPop.activeSelf);
		u.Open();
		// Opening the created-levels popup hides the main popup; the code text is filled in by the
		// next frame.
		u.OpenCreatedLvlPop();
		Host.Frame();
		Assert.False(u.userLevelsPop.activeSelf);
		Assert.Equal("AB12", TextOf("MadeCode"));
		u.OpenDownloadedLevels();
		Host.Frame();
		Assert.Equal("CD34", TextOf("GotCode"));

		// The played list is a comma-separated string. EF56 is not in it, so its entry gets no
		// tick; AB12 is, so it gets the tick along with its code, author and "Plays   7".
		PlayerPrefs.SetString("iplayedtheselevels", "AB12,");
		e.TimeMsg(new LVO { levelname = "EF56" });
		Assert.Null(Obj("Tick"));
		e.TimeMsg(new LVO { levelname = "AB12", uname = "Ann", played = 7 });
		Assert.Equal("AB12", TextOf("Code"));
		Assert.Equal("Ann", TextOf("Author"));
		Assert.Equal("Plays   7", TextOf("Plays"));
		Assert.True(Obj("Tick").activeSelf);

		// Playing a created level clears both menu flags. Editing it sets lvledit and keeps its
		// name to overwrite. Playing a downloaded level clears InDownloadLvl.
		Menu.InCrateLvl = Menu.InDownloadLvl = true;
		made.PlayLevel();
		Assert.False(Menu.InCrateLvl || Menu.InDownloadLvl);
		made.EditLevel();
		Assert.True(prevCreated.lvledit);
		Assert.Equal("AB12", prevCreated.overwriteLevelName);
		Menu.InDownloadLvl = true;
		got.PlayDLoadedLevel();
		Assert.False(Menu.InDownloadLvl);
	}

	/// <summary>
	/// x = i * 100 + 25 lies inside button i's rect from i * 100 to i * 100 + 50, so Click(3) at
	/// (325, 25) hits DialyChallengeBtn.
	/// </summary>
	static void Click(int i) => Host.Tap(i * 100 + 25, 25);

	[Fact]
	public void OldMenuSwitchesPanelsAndLevelPagesMoveTheStrip()
	{
		SelectLevelNew sel = null;
		Build(() =>
		{
			var m = Add<Menu_Vallavex>("OldMenu");
			m.gameObject.AddComponent<MenuBtns>();
			// The menu is on the screen; the other panels lie a screen width or more off it.
			(m.menuPanel, m.optionsPanel, m.userlvlPanel, m.dailychallangePanel) = (Make("Menu"), Make("Options", null, 2), Make("UserLvls", null, 2), Make("Daily", null, 2));
			m.levelSelectionPanel = (sel = Add<SelectLevelNew>("Levels")).gameObject;
			sel.transform.localPosition = new Vector3(2, 0, 0);
			string[] names = { "OptionBtn", "PlaylvlBtn", "UserlvlBtn", "DialyChallengeBtn", "dailypopupclose", "DialychallengePlaylvlBtn", "backSelLevel", "nextSelLevel", "prevSelLevel" };
			GameObject[] panels = { m.menuPanel, m.menuPanel, m.menuPanel, m.menuPanel, m.dailychallangePanel, m.dailychallangePanel, sel.gameObject, sel.gameObject, sel.gameObject };
			// Button i takes the rect at x = i * 100, 50 wide, on the panel paired with it in the
			// array above.
			for (int i = 0; i < 9; i++) Add<GUITexture>(names[i], panels[i]).pixelInset = new Rect(i * 100, 0, 50, 50);
			GUITexture Dot() => Add<GUITexture>("Dot");
			(sel.dots1, sel.dots2, sel.dots3, sel.dots4, sel.dots5) = (Dot(), Dot(), Dot(), Dot(), Dot());
			// The level strip starts at x 1.39 inside the selection panel.
			sel.allLevelsIn = Make("AllLevelsIn", sel.gameObject, 1.39f);
		});
		Host.Frame();
		// A panel counts as shown when its local x is 0.
		bool Up(string panel) => Obj(panel).transform.localPosition.x == 0;
		void Shows(int button, string panel)
		{
			Assert.True(Up("Menu"));
			Click(button);
			Assert.True(Up(panel));
			Assert.False(Up("Menu"));
		}
		Shows(3, "Daily");
		// Play in the daily panel sets daily mode, and its close brings the menu back, which the
		// next Shows needs.
		Click(5);
		Assert.True(Menu.Isdialymode);
		Click(4);
		Assert.False(Up("Daily"));
		Shows(2, "UserLvls");
		// The daily close and the levels' back lie off the screen with their panels.
		Click(4);
		Click(6);
		Assert.False(Up("Menu"));
		// MenuUp is static and brings the menu back from whichever panel is up.
		Menu_Vallavex.MenuUp();
		Shows(0, "Options");
		Menu_Vallavex.MenuUp();
		Shows(1, "Levels");

		float X() => sel.allLevelsIn.transform.localPosition.x;
		// One next press moves the strip from 1.39: after 0.4 s it is partway, between 0.6 and
		// 1.2, and after 0.9 s it rests at 0.39.
		Click(7);
		Host.Run(0.4f);
		Assert.InRange(X(), 0.6f, 1.2f);
		Host.Run(0.5f);
		Assert.Equal(0.39f, X(), 3);
		// Four more presses reach page 5 with the strip at -2.58. Five back presses then stop at
		// page 1, not 0, and return the strip to 1.39.
		for (int k = 0; k < 4; k++) Click(7);
		Host.Run(0.9f);
		Assert.Equal(5, sel.movingLevels);
		Assert.Equal(-2.58f, X(), 3);
		for (int k = 0; k < 5; k++) Click(8);
		Host.Run(0.9f);
		Assert.Equal(1, sel.movingLevels);
		Assert.Equal(1.39f, X(), 3);
		// Back on the levels panel hides it and shows the menu.
		Click(6);
		Assert.False(Up("Levels"));
		Assert.True(Up("Menu"));
	}
}
