// Unity's part, written in code: the builders of the scenes MainMenu, loadingpage and InGameNew.
// Each creates the objects, components and references the scene would hold (no scene files; the
// art is blank placeholders) and sets their fields, as Unity's scene loading does before Awake.
// No game logic lives here: the scripts in src/ do the work.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each builder is bound to a scene name, and these names must match the strings used to load
	/// scenes, such as "MainMenu" in Program and "loadingpage" and "InGameNew" in
	/// LevelFail_BikeMaster.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainMenu", MainMenu);
		Host.RegisterScene("loadingpage", LoadingPage);
		Host.RegisterScene("InGameNew", InGameNew);
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		// SetParent keeps local values, and the position is then set as a local one, so x and y
		// count from the parent; with no parent they are world coordinates. z is always 0.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	public static T[] Many<T>(int count, System.Func<int, T> make)
	{
		var items = new T[count];
		// make runs once per index, from 0 to count - 1 in order, so Many(3, i => ...) gives
		// "Spec0", "Spec1", "Spec2"; a count of 0 gives an empty array and never calls make.
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}

	/// <summary>
	/// The index is ignored; it lets BlankSprite be passed to Many as a Func&lt;int, Sprite&gt;, as
	/// in Many(20, BlankSprite), which gives 20 separate 1x1 sprites.
	/// </summary>
	public static Sprite BlankSprite(int i = 0) => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0));

	/// <summary>A world-space button: a box the mouse can hit.</summary>
	public static GameObject BoxButton(string name, GameObject parent, float x, float y, float size = 100)
	{
		var go = Make(name, parent, x, y);
		// The box, size by size in x and y and 1 deep, is where a tap must land. Program's TapOn
		// taps the object's world position, so playBtn, built at (960, 300) under a menu object at
		// the origin, is tapped there.
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return go;
	}

	/// <summary>
	/// Shared by MainMenu and InGameNew. The clip arrays set which indexes SoundManager's Play
	/// methods accept: 0 or 1 for source1Clips and bikeClips, and only 0 for source3Clips.
	/// </summary>
	static void Common()
	{
		// The camera comes first, because InGameNew reads Camera.main right after Common and adds
		// its camera scripts to it.
		Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
		Add<AdManager>("AdManager");
		Add<BackNavController>("BackNavController");
		var s = Add<SoundManager>("SoundManager");
		s.musicSource = s.gameObject.AddComponent<AudioSource>();
		s.source1 = s.gameObject.AddComponent<AudioSource>();
		s.source3 = s.gameObject.AddComponent<AudioSource>();
		s.bikeSource = s.gameObject.AddComponent<AudioSource>();
		s.source1Clips = Many(2, i => new AudioClip());
		s.source3Clips = Many(1, i => new AudioClip());
		s.bikeClips = Many(2, i => new AudioClip());
		s.buttonClick = new AudioClip();
	}

	/// <summary>The rider's renderers, dressed through RBike_Upgrade.</summary>
	static RBike_Upgrade Rider(GameObject parent)
	{
		var rider = Add<RBike_Upgrade>("Rider", parent);
		SkinnedMeshRenderer Part(string name) => Add<SkinnedMeshRenderer>(name, rider.gameObject);
		rider.anim_helmet = Part("anim_helmet");
		rider.ragdoll_helmet = Part("ragdoll_helmet");
		rider.anim_jacket = Part("anim_jacket");
		rider.ragdoll_jacket = Part("ragdoll_jacket");
		rider.anim_pant = Part("anim_pant");
		rider.ragdoll_pant = Part("ragdoll_pant");
		return rider;
	}

	static void Gear(BikeUpgrade gear, GameObject parent)
	{
		// BikeUpgrade.ShowGear indexes these arrays with the item number minus 1, so ten entries
		// cover numbers 1 to 10; with current_bike 3, only Bike_3 stays active.
		gear.bikes = Many(10, i => Make("Bike_" + (i + 1), parent));
		gear.helmetTextures = Many<Texture>(10, i => new Texture2D(1, 1) { name = "helmet_" + (i + 1) });
		gear.jacketTextures = Many<Texture>(10, i => new Texture2D(1, 1) { name = "jacket_" + (i + 1) });
		gear.pantTextures = Many<Texture>(10, i => new Texture2D(1, 1) { name = "pant_" + (i + 1) });
		// The rider is built under the same parent, so the garage preview and the ride each dress
		// their own rider.
		gear.riderRef = Rider(parent);
	}

	public static void MainMenu()
	{
		Common();
		// The loading overlay keeps itself across scenes (its Awake), so only the first menu makes it.
		if (!loading.Instance)
		{
			var l = Add<loading>("LoadingOverlay");
			l.img = Make("LoadingImage", l.gameObject);
			// The image starts hidden, and its text, bar and bike are its children, so they hide
			// with it.
			l.img.SetActive(false);
			l.progressTxt = Add<Text>("LoadingText", l.img);
			l.LoadingBar = Add<Image>("LoadingBar", l.img);
			l.bikeImg = Make("LoadingBike", l.img);
		}

		var settings = Add<SettingsPageNew>("SettingsPage");
		settings.pagetitle = Make("SettingsTitle", settings.gameObject);
		settings.homebtn = Make("SettingsHome", settings.gameObject);
		settings.Soundbtn = Add<Image>("SoundBtn", settings.gameObject).gameObject;
		settings.moregamesbtn = Make("MoreGames", settings.gameObject);
		settings.bgobj = Make("SettingsBg", settings.gameObject);
		settings.soundOnSprite = BlankSprite();
		settings.soundOffSprite = BlankSprite();
		settings.gameObject.SetActive(false);

		var store = Add<storePageNew>("StorePage");
		store.backbtn = Make("StoreBack", store.gameObject);
		store.storeobjs = Make("StoreItems", store.gameObject);
		store.gameObject.SetActive(false);

		var menu = Add<Menu_BikeMaster>("MenuPage");
		menu._settingsref = settings;
		menu.pagetitle = Make("MenuTitle", menu.gameObject);
		menu.settingsbtn = Make("SettingsBtn", menu.gameObject);
		menu.achbtn = Make("AchievementsBtn", menu.gameObject);
		menu.lbbtn = Make("LeaderboardBtn", menu.gameObject);
		menu.startbtn = BoxButton("playBtn", menu.gameObject, 960, 300);
		menu.startbtn.AddComponent<OnMouseDowns>();

		// Level selection: twenty buttons on a swipe carousel, each a LoadLevel and a LevelSObject.
		var allLevels = Make("All_Levels");
		var creator = allLevels.AddComponent<CreateLevelButtons_BM>();
		creator._sprits = Many(20, BlankSprite);
		var carousel = allLevels.AddComponent<Example3DObjectCharacter>();
		var focus = Make("LevelFocus");
		creator.lvlButtons = Many(20, i =>
		{
			// Each button is a 5-unit box at the carousel's origin. CreateLevelButtons_BM.Start
			// numbers it i + 1 and locks it unless i is below the unlocked count, so with 1 level
			// unlocked only Level_1 is open.
			var b = BoxButton("Level_" + (i + 1), allLevels, 0, 0, 5);
			b.AddComponent<LoadLevel>();
			var number = Add<TextMesh>("Text", b);
			// Lock and Star1 to Star3 are made only as named children; no field here points to
			// them.
			Make("Lock", b);
			for (int s = 1; s <= 3; s++) Make("Star" + s, b);
			var button = b.AddComponent<LevelSObject>();
			button.lvlNumber = number;
			button.skin = b.AddComponent<SpriteRenderer>();
			button.objToCheck = focus.transform;
			button.levelsBtnCreatorRef = creator;
			return button;
		});
		// The carousel keeps the buttons' order, so entry i is Level_(i + 1).
		carousel.obj = Many(20, i => creator.lvlButtons[i].transform);

		var world = Add<SelectWorld_BM>("WorldSelection");
		world.ReffMenu = menu;

		// The garage: the page hides itself in its Awake; its controller wakes when it opens.
		var stage = Make("Upgrade_Stage");
		// The preview starts at item 1 in every slot through BikeUpgrade_Menu's current_...Menu
		// fields.
		var preview = Add<BikeUpgrade_Menu>("GarageBike", stage);
		Gear(preview, preview.gameObject);
		var page = Add<UpgradePage_BikeMaster>("UpgradePage", stage);
		var ctrl = Add<UpgradeController_BM>("UpgradeController", page.gameObject);
		page._storeref = store;
		page.menuScriptRef = menu;
		page.upgradeCtrScriptRef = ctrl;
		page.bikeObjectRef = preview.gameObject;
		page.set1 = Make("Set1", stage);
		page.set2 = Make("Set2", stage);
		page.bikeUpgradeEffect = Make("UpgradeEffect", page.gameObject);
		page.UnlockAllBikesObj = Make("UnlockAllBikes", page.gameObject);
		page.backbtn = Make("UpgradeBack", page.gameObject);
		page.pagetitle = Make("UpgradeTitle", page.gameObject);
		page.coinsbg = Make("CoinsBg", page.gameObject);
		page.specifidetails = Make("Specs", page.gameObject);
		page.startbtn = Make("UpgradeStart", page.gameObject);
		ctrl.bikeUpgradeRef = preview;
		ctrl.upgradePageRef = page;
		ctrl.playButton = Add<Button>("UpgradePlay", page.gameObject);
		ctrl.Upg_play = ctrl.playButton.gameObject;
		// Program reads PriceText and NameText by name after Next and Prev, so the example depends
		// on these names.
		ctrl.itemPriceTxt = Add<Text>("PriceText", page.gameObject);
		ctrl.coinImg = Make("CoinImage", page.gameObject);
		ctrl.specsArray = Many(3, i => Add<Image>("Spec" + i, page.gameObject));
		ctrl.specsSkins = Many(5, BlankSprite);
		ctrl._NameTxt = Add<Text>("NameText", page.gameObject);
		// Next_Bike and Prev_Bike sit at local (1700, 540) and (200, 540) under a page at the
		// stage's origin, which is where Program taps them.
		ctrl.nxtBtn = BoxButton("Next_Bike", page.gameObject, 1700, 540);
		ctrl.nxtBtn.AddComponent<OnMouseDowns>();
		ctrl.PrevBtn = BoxButton("Prev_Bike", page.gameObject, 200, 540);
		ctrl.PrevBtn.AddComponent<OnMouseDowns>();

		var selection = Add<LevelSelection_BikeMaster>("LevelSelection");
		selection.menuScriptRef = menu;
		selection.upgradeScriptRef = page;
		selection.levelButtonsCreatorRef = creator;
		selection.worldSelectionRef = world;
		selection.objs = new[] { Make("LevelSelectionPage", selection.gameObject) };
		selection.objs[0].SetActive(false);
		selection.objectsType1 = new[] { Make("LevelSelectionTitle", selection.objs[0]) };
		selection.title = selection.objectsType1[0].AddComponent<Image>();
		selection.titleImgs = Many(5, BlankSprite);

		var bsMenu = Add<BS_Menu>("BS_Menu");
		bsMenu.All_Levels = allLevels;
		bsMenu.Upgrade_Stage = stage;
		bsMenu.upgradeScriptRef = page;
		bsMenu.MenuReff = menu;
		bsMenu.TotalStarCount = Add<TextMesh>("TotalStarCount", world.gameObject);
	}

	public static void LoadingPage()
	{
		// Unlike the other two scenes, this one skips Common, so it has no SoundManager, AdManager
		// or BackNavController.
		Add<Camera>("Main Camera");
		var l = Add<NewLoading>("NewLoading");
		l.LoadingBar = Add<Image>("LoadingBar", l.gameObject);
		l.progressTxt = Add<Text>("LoadingText", l.gameObject);
	}

	public static void InGameNew()
	{
		Common();
		var cam = Camera.main;
		// Both camera scripts sit on the camera object, and NewStartCam's _MainCamm points at the
		// follow script beside it.
		cam.gameObject.AddComponent<NewStartCam>()._MainCamm = cam.gameObject.AddComponent<GALVELIO.MotoBike.SmoothFollowCs>();
		var camStart = Make("CamStartRef", null, -300, 200);
		// CamEnd is local to CamStartRef, so it lands at world (0, 0): (-300 + 300, 200 - 200).
		Make("CamEnd", camStart, 300, -200);

		var audio = Add<Audiomanger>("Audiomanger");
		// Audiomanger.Levelfailsound plays the AudioSource on its own object, which is this one,
		// with its clip.
		audio.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		var effects = Add<GameEffectsControler>("GameEffects");
		effects.particleSystems = Many(1, i => Make("LevelCompleteEffect", effects.gameObject));
		effects.EndParticleEffects = Many(3, i => Make("EndEffect" + i, effects.gameObject));

		// The controls are named after the clone Unity would spawn; the exit popup looks them up.
		var controls = Make("UICamera(Controls)(Clone)");
		var pauseBtn = Make("PauseBtn", controls);
		var allBikes = Make("ALLBIKES");
		var bike = Add<RBike>("Bike", allBikes);
		// HideControls deactivates this whole object, and with it PauseBtn and the FuelBar built
		// below, as OpenLevelfailpage does on a fail.
		bike.UiControls = controls;
		// Program finds BikeCollisionBody by name and sends its collider to FinishLine's
		// OnTriggerEnter2D, so the example crosses the line without riding the 5000 units to it.
		Add<BoxCollider2D>("BikeCollisionBody", bike.gameObject);
		Add<BoxCollider2D>("coll_front_wheel", bike.gameObject);
		Add<BoxCollider2D>("coll_rear_wheel", bike.gameObject);
		// This BikeUpgrade shows the gear from the static current_ values in its Start.
		Gear(bike.gameObject.AddComponent<BikeUpgrade>(), bike.gameObject);
		var finish = Add<LevelFinishTrigger>("FinishLine");
		finish.gameObject.AddComponent<BoxCollider2D>();
		finish.transform.position = new Vector3(5000, 0, 0);

		var complete = Add<LevelComplte_BikeMaster>("LevelComplete");
		complete.Lv_stars = Many(3, i => Make("Star" + (i + 1), complete.gameObject));
		complete.NextBtn = Make("Next", complete.gameObject);
		complete.RetryBtn = Make("Retry", complete.gameObject);
		complete.HomeBtn = Make("Home", complete.gameObject);
		complete.fuel_obj = Make("Fuel", complete.gameObject);

		var failPage = Make("LevelFail");
		var fail = failPage.AddComponent<LevelFail_BikeMaster>();
		var failScreen = failPage.AddComponent<Levelfail>();
		failScreen.Titleobj = Make("FailTitle", failPage);
		failScreen.Home = BoxButton("Home", failPage, 760, 400);
		failScreen.Replay = BoxButton("Levelreplay", failPage, 1160, 400);
		failScreen.Moregames = Make("FailMoreGames", failPage);
		failScreen.Bg = Make("FailBg", failPage);
		failScreen.targetCamera = cam;
		failScreen.levelFail_BMRef = fail;
		failScreen.pauseBtn = pauseBtn;
		failScreen.LevelFail_CamPic = Make("FailCamPic", failPage);

		var pause = Add<Pause_BikeMaster>("PausePage");
		var exit = Add<Ingameexit>("ExitPopup");

		var game = Add<GameController>("GameController");
		game.levelFailRef = failScreen;
		game._levelFailRef = fail;
		game.lvlCompleteScriptRef = complete;
		game.pauseScriptRef = pause;
		// The summary texts sit under the complete page and the fuel bar under the controls, so
		// each shows and hides with its parent.
		game.summaryTxts = Many(3, i => Add<Text>("Summary" + i, complete.gameObject));
		game.fuel_Scroll = Add<Image>("FuelBar", controls);
		game.levelComplete = complete.gameObject;

		// These pages are hidden last, after every reference to them is set, so the level starts
		// with them closed; OpenLevelfailpage then activates the fail page only while it is
		// hidden.
		complete.gameObject.SetActive(false);
		failPage.SetActive(false);
		pause.gameObject.SetActive(false);
	}
}
