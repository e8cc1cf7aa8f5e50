/*
 * Runs the menu scene's page switching and star-based progress. Start seeds default save values,
 * restores the saved star total and mute state, then opens the main menu, the level page or the
 * plain menu depending on static flags that outlive scene reloads. Star progress is saved per
 * world as a string with one digit per level: StarsStringSet pads those strings, CheckstarFun sums
 * their digits into TotalaStarCount, and CheckWolrdLock turns the sum into the number of unlocked
 * worlds. ShowLevels, ShowWorlds, ShowMenu and GoUpgradePage switch which page objects are active,
 * and Update tracks horizontal drags while the level page is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BS_Menu : MonoBehaviour
{
	public delegate void lvlSetup();

	

	public delegate void WorldSetup();

	/// <summary>
	/// LoadLevel instances subscribe to this only while enabled, so raising it makes each active
	/// level button recheck its lock and stars.
	/// </summary>
	public static event lvlSetup lvlUnlockSetupEvent;

	public static event WorldSetup WorldlUnlockSetupEvent;

	/// <summary>
	/// Set true by OnMouseDown on level buttons and menu objects; Update sets it false once the
	/// drag offset passes 0.05 in either direction.
	/// </summary>
	public static bool directClick = true;

	public static int totallevels = 20;

	/// <summary>
	/// Static, so it keeps its value across scene loads; it is false only for the first Start,
	/// which opens the main menu and then sets it true.
	/// </summary>
	public static bool isFromNextscene = false;

	/// <summary>
	/// When true at Start, the scene reopens straight on the level page; ShowLevels sets it back to
	/// false.
	/// </summary>
	public static bool isNextLevelClicked = false;

	/// <summary>
	/// Star totals needed per world; CheckWolrdLock compares against entries 1 to 4 only.
	/// </summary>
	public static int[] unlockWorld = new int[6]
	{
		0,
		30,
		50,
		75,
		100,
		100
	};

	public static int[] inAppStarCount = new int[4];

	public GameObject All_Levels;

	public GameObject Upgrade_Stage;

	private int count;

	/// <summary>
	/// Assigned in Awake; LoadLevel and OnMouseDowns call page methods through it.
	/// </summary>
	public static BS_Menu Obj;

	private bool isLevelSelection;

	private bool isWorldSelection;

	private bool onpress;

	private float xDiff;

	private float initX;

	public float MinVal;

	[HideInInspector]

	public float MaxVal;



	private int UnlockLevelNo;

	public UpgradePage_BikeMaster upgradeScriptRef;

	public Menu_BikeMaster MenuReff;

	private int Index;

	private Vector3 Lv_posi;

	private Quaternion Lv_rot;

	public static int AllStarCount;

	public TextMesh TotalStarCount;

	public static bool isSavedbuttonClicked;

	public static int UnlockStarCount;

	private int StarInd;

	private int StarCount;

	private int worldStars;

	/// <summary>
	/// Starts at 15 and is lowered by Update in steps of 1.2.
	/// </summary>
	private float ParticleSize = 15f;

	/// <summary>
	/// Drag speed: while pressed it comes from the mouse's x movement, and after release it decays
	/// every frame.
	/// </summary>
	private float offset = 0.0023f;

	/// <summary>
	/// One entry per level, twenty in all; ShowLevels reads entry UnlockLevelNo - 1, so
	/// UnlockLevelNo must be 1 to 20.
	/// </summary>
	private Vector3[] LevelPosi = new Vector3[20]
	{
		new Vector3(7.2f, 269.8f, 180f),
		new Vector3(7f, 284.5f, 181.9f),
		new Vector3(6.4f, 297.4f, 183.4f),
		new Vector3(5.3f, 312.25f, 184.9f),
		new Vector3(3.8f, 327.6f, 186.12f),
		new Vector3(2.15f, 342f, 186.87f),
		new Vector3(0.19f, 357.77f, 187.2f),
		new Vector3(358.5f, 11.35f, 187.04f),
		new Vector3(356.86f, 24.98f, 186.5f),
		new Vector3(355.5f, 38.17f, 185.6f),
		new Vector3(354.12f, 54.22f, 184.13f),
		new Vector3(353.5f, 68.32f, 182.58f),
		new Vector3(352.86f, 82.83f, 180.83f),
		new Vector3(352.87f, 96.8f, 179.09f),
		new Vector3(353.38f, 112.4f, 177.2f),
		new Vector3(353.294f, 127.99f, 175.5f),
		new Vector3(355.64f, 142.92f, 174.18f),
		new Vector3(357f, 155.4f, 173.384f),
		new Vector3(358.46f, 167.4f, 172.9f),
		new Vector3(0.17f, 180.99f, 172.74f)
	};

	/// <summary>
	/// Number of star digits CheckstarFun reads per world, taken from totallevels when the
	/// component is created.
	/// </summary>
	private int LvNo = totallevels;

	/// <summary>
	/// Worlds summed by CheckstarFun; it must not exceed the length of StoreManager.LevelStarsData
	/// or of TotalaStarCount.
	/// </summary>
	private int WdNo = 5;

	/// <summary>
	/// Star sum per world, filled by CheckstarFun and totalled by CheckWolrdLock.
	/// </summary>
	public int[] TotalaStarCount = new int[5];


    private void Awake()
    {
		// Runs before anything reads the star strings, so each one already has totallevels digits
		// when CheckstarFun indexes into it.
		StarsStringSet();
        Obj = this;
    }

	
    private void Start()
    {
        // Keeps the level page's starting position so ShowLevels can put it back each time it
        // opens.
        Lv_posi = All_Levels.transform.position;
        Lv_rot = All_Levels.transform.rotation;
        All_Levels.SetActive(false);
        Upgrade_Stage.SetActive(false);
        // On first run every world gets a saved unlocked-level count of 1.
        for (int i = 0; i < StoreManager.LevelsData.Length; i++)
        {
            if (!PlayerPrefs.HasKey(StoreManager.LevelsData[i]))
            {
                PlayerPrefs.SetInt(StoreManager.LevelsData[i], 1);
            }
        }
        // On first run the current static total is saved; otherwise the saved total replaces it.
        if (!PlayerPrefs.HasKey(StoreManager.AllStarCount))
        {
            PlayerPrefs.SetInt(StoreManager.AllStarCount, AllStarCount);
        }
        else
        {
            AllStarCount = PlayerPrefs.GetInt(StoreManager.AllStarCount);
        }
        if (!PlayerPrefs.HasKey(StoreManager.InAppStarCount))
        {
            PlayerPrefs.SetInt(StoreManager.InAppStarCount, 0);
        }
        // An ismute value of 1 means sound on (volume 1), and sound is on by default.
        if (!PlayerPrefs.HasKey("ismute"))
        {
            PlayerPrefs.SetInt("ismute", 1);
        }
        if (PlayerPrefs.GetInt("ismute") == 1)
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
        // Time runs at normal speed on the menu whatever scale the previous scene left.
        Time.timeScale = 1f;
        isLevelSelection = false;
        isWorldSelection = false;
        if (!isFromNextscene)
        {
            isFromNextscene = true;
            Main_Menu_pos();
        }
        else if (isNextLevelClicked)
        {
            ShowLevels();
        }
        else
        {
            ShowMenu();
        }
        LevelComplte_BikeMaster.StarCount = 3;
    }

    private void CheckWolrdLock()
    {
        // Both totals are rebuilt from zero each call, so TotalaStarCount must be filled first;
        // ShowWorlds calls CheckstarFun before this.
        AllStarCount = 0;
        UnlockStarCount = 0;
        for (int i = 0; i < TotalaStarCount.Length; i++)
        {
            AllStarCount += TotalaStarCount[i];
        }
        // Saved coins count towards the unlock total only when they exceed the earned stars. With
        // 40 stars and no in-app stars, 50 coins give 90, but 30 coins give 40.
        if (PlayerPrefs.GetInt(StoreManager.SavedGameCoins) > AllStarCount)
        {
            UnlockStarCount = AllStarCount + PlayerPrefs.GetInt(StoreManager.InAppStarCount) + PlayerPrefs.GetInt(StoreManager.SavedGameCoins);
        }
        else
        {
            UnlockStarCount = AllStarCount + PlayerPrefs.GetInt(StoreManager.InAppStarCount);
        }
        // The highest threshold reached wins: a total of 60 is at least 50 but under 75, so 3
        // worlds are stored. Below unlockWorld[1] nothing is written and the saved value stays as
        // it was.
        if (UnlockStarCount >= unlockWorld[4])
        {
            PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 5);
        }
        else if (UnlockStarCount >= unlockWorld[3])
        {
            PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 4);
        }
        else if (UnlockStarCount >= unlockWorld[2])
        {
            PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 3);
        }
        else if (UnlockStarCount >= unlockWorld[1])
        {
            PlayerPrefs.SetInt(PlayerPrefManager.levels_Wa_Unlocked, 2);
        }
        Debug.Log("AllStarCount--------" + AllStarCount + " =:levels_Wa_Unlocked:===" + PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
    }

    private void ChangeCam()
    {
        Invoke("Main_Menu_pos", 5f);
    }

    private void Main_Menu_pos()
    {
        Menu_Final_View();
    }

    private void Menu_Final_View()
    {
        MenuReff.Open(0f);
    }

    public void ShowLevels()
    {
        Upgrade_Stage.SetActive(false);
        // SelectWorld_BM.selectedWorld is 1-based, hence the - 1 when indexing the per-world keys.
        UnlockLevelNo = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1], 1);
        UnlockLevelNo = 10; 
        isLevelSelection = true;
        isWorldSelection = false;
        All_Levels.SetActive(true);
        All_Levels.transform.position = Lv_posi;
        Debug.Log("UnlockLevelNo:=" + LevelPosi[UnlockLevelNo - 1]);
        if (Menu_BikeMaster.instance)
        {
            Menu_BikeMaster.instance.Close();
        }
        LevelSelection_BikeMaster.Instance.Open();
        Debug.Log("Unlocked levels " + PlayerPrefs.GetInt(StoreManager.LevelsData[0]));
        // Locks are refreshed while All_Levels is active, because GetComponentsInChildren skips
        // inactive objects; the flag is then cleared so the next Start does not reopen this page.
        CheckLevels();
        isNextLevelClicked = false;
    }

    public void ShowWorlds()
    {
        // Order matters: the per-world star sums must exist before the world lock check totals
        // them.
        CheckstarFun();
        CheckWorld();
        Upgrade_Stage.SetActive(false);
        All_Levels.SetActive(false);
        // Drops any pending delayed call to ShowMenu so it cannot fire after this page opens.
        CancelInvoke("ShowMenu");
        isLevelSelection = false;
        isWorldSelection = true;
        if (Menu_BikeMaster.instance)
        {
            Menu_BikeMaster.instance.Close();
        }
        // The denominator is a fixed 225. UnlockStarCount comes from the world-lock check above.
        TotalStarCount.text = UnlockStarCount + " / " + 225;
    }

    public void ShowMenu()
    {
        print("mmm");
        Upgrade_Stage.SetActive(false);
        All_Levels.SetActive(false);
        CancelInvoke("ShowMenu");
    }

    /// <summary>
    /// LevelNo is 1-based; LevelsManager.levelToLoad takes a zero-based index, so level 3 loads
    /// index 2.
    /// </summary>
    public void GoUpgradePage(int LevelNo = 1)
    {
        Upgrade_Stage.SetActive(true);
        All_Levels.SetActive(false);
        LevelSelection_BikeMaster.SelectedLevel = LevelNo;
        GameController.RateLevelNo = LevelNo;
        LevelsManager.levelToLoad = LevelNo - 1;
        upgradeScriptRef.Open();
    }

    private void CheckLevels()
    {
        LoadLevel[] levelButtons = All_Levels.GetComponentsInChildren<LoadLevel>();
        for (int i = 0; i < levelButtons.Length; i++)
        {
            levelButtons[i].CheckLocks();
        }
    }

    private void CheckWorld()
    {
        CheckWolrdLock();
    }

    private void Update()
    {
        // Every 20 frames ParticleSize drops by 1.2 while above 1; from 15 it takes twelve drops
        // to reach 0.6, then stays there.
        if (count % 20 == 0 && ParticleSize > 1f)
        {
            count = 0;
            ParticleSize -= 1.2f;
        }
        if (ParticleSize > 0f)
        {
            count++;
        }
        // Drag handling runs only on the level page.
        if (!isLevelSelection)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            onpress = true;
            initX = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            onpress = false;
        }
        // The offset is 0.035 per pixel moved this frame, so a 10-pixel move gives 0.35; after
        // release it shrinks by 5% a frame.
        if (onpress)
        {
            xDiff = Input.mousePosition.x - initX;
            initX = Input.mousePosition.x;
            offset = xDiff * 0.035f;
        }
        else
        {
            offset *= 0.95f;
        }
        // A larger offset counts as a drag and cancels the direct click; otherwise, while a direct
        // click holds, Index counts up to 10.
        if (offset > 0.05f || offset < -0.05f)
        {
            directClick = false;
        }
        else if (directClick)
        {
            if (Index < 10)
            {
                Index++;
            }
        }
    }

	/// <summary>
	/// Pads each world's star string with '0' to totallevels digits. With 20 levels a saved "31"
	/// becomes "31" followed by eighteen zeros, and a missing key becomes twenty zeros; strings
	/// already long enough are left untouched.
	/// </summary>
	public static void StarsStringSet()
	{
		for (int i = 0; i < StoreManager.LevelStarsData.Length; i++)
		{
			string padded = string.Empty;
			char[] stars = PlayerPrefs.GetString(StoreManager.LevelStarsData[i], string.Empty).ToCharArray();
			if (totallevels > stars.Length)
			{
				for (int j = 0; j < totallevels; j++)
				{
					if (j < stars.Length)
					{
						padded += stars[j];
					}
					else
					{
						padded += '0';
					}
				}
				PlayerPrefs.SetString(StoreManager.LevelStarsData[i], padded);
			}
		}
	}

    private void Closeit()
    {
    }

    public void UpdatePageStatus()
    {
        Debug.Log("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
        BackNavController.backfunctionEvent += checkBack;
        // The object's name is added, with an underscore before it, only when the navigation
        // string does not already contain it.
        if (!BackNavController.pageNavigationStr.Contains(name))
        {
            BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;
            BackNavController.Instance.Checklist(gameObject);
            Debug.Log(" add this Name " + name);
        }
        Debug.Log("-- After Updating Status " + BackNavController.pageNavigationStr);
    }

    private void checkBack()
    {
        if (gameObject.activeSelf)
        {
        }
    }

	/// <summary>
	/// Each '1', '2' or '3' digit counts as that many stars and any other character as 0, so a
	/// world saved as "3210" followed by zeros sums to 6.
	/// </summary>
	public void CheckstarFun()
	{
		for (int i = 0; i < WdNo; i++)
		{
			char[] stars = PlayerPrefs.GetString(StoreManager.LevelStarsData[i]).ToCharArray();
			worldStars = 0;
			Obj.TotalaStarCount[i] = 0;
			for (int j = 0; j < LvNo; j++)
			{
				if (stars[j] == '1')
				{
					StarCount = 1;
				}
				else if (stars[j] == '2')
				{
					StarCount = 2;
				}
				else if (stars[j] == '3')
				{
					StarCount = 3;
				}
				else
				{
					StarCount = 0;
				}
				worldStars += StarCount;
			}
			TotalaStarCount[i] += worldStars;
		}
	}
}
