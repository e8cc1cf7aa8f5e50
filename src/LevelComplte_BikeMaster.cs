/*
 * Shows the level-complete panel and records the player's progress in PlayerPrefs. Start unlocks
 * the next level of the selected world when the finished level was the furthest one unlocked, then
 * plays a sound and hides the bike controls. Open activates the panel, sets the game status, adds
 * coins and writes the star rating through ShowStarsData, then saves PlayerPrefs 0.1 s later. Star
 * ratings for each world are kept as one string with a digit character per level, indexed by
 * LevelsManager.levelToLoad. The navigation methods reset shared static counters before loading
 * the loading page and the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class LevelComplte_BikeMaster : MonoBehaviour
{
	public GameObject[]         Lv_stars;
	public GameObject      	    NextBtn;
	public GameObject      	    RetryBtn;
	public GameObject      	    HomeBtn;
	public GameObject      	    fuel_obj;
	/// <summary>
	/// Static, so the gameplay code can set it before Open runs. ShowStarsData reads it: 3 or more
	/// gives three stars, 2 gives two, and any lower value, including 0, gives one.
	/// </summary>
	public static int            StarCount = 3;
	private float                val = 200f;
	private string[]             BadgeNames = {"Good Job!", "Exciting Drive!", "You did it!"};
	/// <summary>
	/// Unlocking stops at this count. With levelToLoad 38 and a stored 39, the check 39 &lt; 40
	/// passes and 40 is stored; with levelToLoad 39 the check fails.
	/// </summary>
	private int MaxLevelNo=40;

	// Use this for initialization
	void Start ()
	{
		// The stored value counts unlocked levels, while levelToLoad is zero-based. Finishing
		// level index 4 with 5 unlocked raises the count to 6. Replaying an earlier level unlocks
		// nothing.
		if (LevelsManager.levelToLoad + 1 == PlayerPrefs.GetInt (StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) &&
		    LevelsManager.levelToLoad + 1 < MaxLevelNo) {
			int tempLevel = PlayerPrefs.GetInt (StoreManager.LevelsData[SelectWorld_BM.selectedWorld-1]);
			tempLevel++;
			PlayerPrefs.SetInt (StoreManager.LevelsData[SelectWorld_BM.selectedWorld-1],tempLevel);
		}
		if (Audiomanger.Obj) 
		{
			Audiomanger.Obj.Levelfailsound ();
		}  
	
		if (RBike.obj) 
		{
			RBike.obj.HideControls();
		}
	}
	
	public void Close ()
	{
		gameObject.SetActive (false);
		// Sets Time.timeScale back to 1 so game time runs at normal speed once the panel is
		// hidden.
		Time.timeScale = 1f;
	}
	
	public void Open ()
	{
		gameObject.SetActive (true);
		
		if (GameController.Instance)
			GameController.Instance.Gamestatus = "Levelcomplete";
		
		// Coins are granted on every call, so opening the panel twice pays twice.
		StoreManager.AddCoins (1000,false);
		
		ShowStarsData ();

		// Invoke finds the method by its name string, so renaming SavetheGame makes the save stop
		// without any error.
		Invoke ("SavetheGame", 0.1f);
	}
	
	void SavetheGame ()
	{
		PlayerPrefs.Save ();
	}

	public void Replay ()
	{
		// Close runs first so the reloaded scene starts with timeScale at 1.
		Close ();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void GoHome()
	{
		// Unlike NextLevel, this leaves starsCollected unchanged and clears isNextLevelClicked.
		GameController.totalFails=0;
		BS_Menu.isNextLevelClicked=false;
		loading.LoadTheLevel ("loadingpage");
		NewLoading.LoadTheLevel ("MainMenu");
	}
	public void NextLevel()
	{
		GameController.starsCollected=0;
		GameController.totalFails=0;
		BS_Menu.isNextLevelClicked=true;
		loading.LoadTheLevel ("loadingpage");
		NewLoading.LoadTheLevel ("MainMenu");
		Debug.Log ("next  button clicked....");
	}

	public void backClose()
	{
		// The menu loads only if the status is already "Levelcomplete", as Open or an earlier call
		// leaves it. Otherwise this call only sets the status, so the next back press leaves.
		if(GameController.Instance.Gamestatus=="Levelcomplete")
		{
			loading.LoadTheLevel ("loadingpage");
			NewLoading.LoadTheLevel ("MainMenu");
		}
		GameController.Instance.Gamestatus = "Levelcomplete";
		BS_Menu.isNextLevelClicked=true;
	}

	/// <summary>
	/// Hides every star, then shows as many as StarCount earns and writes the level's digit back
	/// into the world's star string.
	/// </summary>
	public void ShowStarsData()
	{
		for(int i = 0; i < Lv_stars.Length; i++)
		{
			Lv_stars[i].SetActive(false);
		}
		string lvdata = string.Empty;
		Debug.Log ("StarCount:======" + StarCount);
		if(StarCount >= 3)
		{
			char[] ldata1 = PlayerPrefs.GetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1]).ToCharArray();
			// Three is the highest rating, so '3' is written without comparing it to the stored
			// value. The stars show only when the index is not negative.
			if(LevelsManager.levelToLoad >= 0)
			{
				ldata1[LevelsManager.levelToLoad] = '3';
				for(int i = 0; i < 3; i++)
				{
					Lv_stars[i].SetActive(true);
				}
			}
			lvdata = string.Empty;
			// Rebuilds the string from the edited characters, so every other level's digit is kept
			// as it was.
			for(int i = 0;i<ldata1.Length;i++)
			{
				lvdata += ldata1[i];
			}
			PlayerPrefs.SetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1], lvdata);
		}
		else if(StarCount >= 2)
		{
			char[] ldata2 = PlayerPrefs.GetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1]).ToCharArray();
			// Reads the stored digit of this level. With "3100" and index 1, '1' is read and
			// replaced by '2', giving "3200".
			int starsToShow = int.Parse(ldata2[LevelsManager.levelToLoad].ToString());
			// Only raise the stored rating, never lower it; the two stars earned always show.
			if(starsToShow < 2)
			{
				ldata2[LevelsManager.levelToLoad] = '2';
			}
			for(int i = 0; i < 2; i++)
			{
				Lv_stars[i].SetActive(true);
			}
			lvdata = string.Empty;
			for(int i = 0;i<ldata2.Length;i++)
			{
				lvdata += ldata2[i];
			}
			PlayerPrefs.SetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1], lvdata);
		}
		else
		{
			char[] ldata3 = PlayerPrefs.GetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1]).ToCharArray();
			// In this branch the digit is written only when the string reaches this level's index,
			// but one star is shown either way.
			if(ldata3.Length > LevelsManager.levelToLoad)
			{
				int starsToShow = int.Parse(ldata3[LevelsManager.levelToLoad].ToString());
				if(starsToShow < 1)
				{
					ldata3[LevelsManager.levelToLoad] = '1';
				}
			}
			lvdata = string.Empty;
			for(int i = 0;i<ldata3.Length;i++)
			{
				lvdata += ldata3[i];
			}
			for(int i = 0; i < 1; i++)
			{
				Lv_stars[i].SetActive(true);
			}
			PlayerPrefs.SetString (StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld-1], lvdata);
		}
	}
}
