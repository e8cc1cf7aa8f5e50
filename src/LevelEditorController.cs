/*
 * Handles the end of a level in the level-editor and user-level scenes. NotifyLevelFail and
 * NotifyLevelComplete raise static events, which reach whichever instance is enabled, since
 * OnEnable subscribes the handlers and OnDisable removes them. On completion it adds the level
 * score to the saved total, plays sounds, opens the complete panel after 1.5 s, spawns particle
 * effects at the finish and sets isLevelCompleted. On failure outside LEVEL_USERS it clears the
 * bike and returns to the edit scene, then stops the music.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelEditorController : MonoBehaviour {
	
	public delegate void LevelFail();
	/// <summary>
	/// NotifyLevelFail raises this without a null check, so an enabled instance must be subscribed
	/// when it is called; with no handler it throws NullReferenceException.
	/// </summary>
	public static event LevelFail levelFailEvent;
	
	public LevelFail_BikeMaster lvlFialScriptRef;
	
	public delegate void LevelComplete();
	public static event LevelComplete levelCompleteEvent;
	
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	
	public Pause_BikeMaster pauseScriptRef;
	
	public publishPop_BM publishScriptRef;

	public static int TotalScore = 0;
	/// <summary>
	/// Entry i is 1000 + 500 × i across 30 entries, so index 4 is 3000 and index 29 is 15500.
	/// </summary>
	public static int[] fixedscores = {1000,1500,2000,2500,3000,
		3500,4000,4500,5000,5500,
		6000,6500,7000,7500,8000,
		8500,9000,9500,10000,10500,
		11000,11500,12000,12500,13000,
		13500,14000,14500,15000,15500};
	public static int[] levelscores = {1000,1500,2000,2500,3000,
		3500,4000,4500,5000,5500,
		6000,6500,7000,7500,8000,
		8500,9000,9500,10000,10500,
		11000,11500,12000,12500,13000,
		13500,14000,14500,15000,15500};
	public static int starsCollected = 0;
	
	public static LevelEditorController instance;

	public GameObject GameOver;
	public Text[] summaryTxts;
	
	public static  Vector3 savepoint=Vector3.one;
	
	int flips;
	int LvlScore;
	/// <summary>
	/// showLevelCompAnim reads only the first three entries.
	/// </summary>
	float[] xOffsets = {3, 1.5f, 0, 3, 1.5f, 0};
	/// <summary>
	/// Static and shared with LevelFinishTrigger, which ignores the finish contact once this is
	/// true. OnEnable resets it for each new level.
	/// </summary>
	public static bool isLevelCompleted = false;
	
	/// <summary>
	/// Static, so the static NotifyLevelComplete can pass the finish position to the instance's
	/// effect coroutine.
	/// </summary>
	static Vector3 lcEffectsPos = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		instance = this;
	}

	void OnApplicationPause() 
	{
	}

	private void OnEnable() 
	{
		levelFailEvent += levelFailed;
		levelCompleteEvent += levelCompleted;
		isLevelCompleted = false;
	}

	private void OnDisable()
	{
		levelFailEvent -= levelFailed;
		levelCompleteEvent -= levelCompleted;
	}

	void levelFailed()
	{
		Debug.Log("editorbm-- level failed");
		// In the user-levels scene a failure only stops the sounds; elsewhere it also leaves for
		// the edit scene.
		if (Application.loadedLevelName != "LEVEL_USERS")
		{
			RBike.obj.ClearBikeSet();
			MainView.mee.gotoEditScene();
		}


		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (1, 0.5f);
			SoundManager.obj.stopBikeSound();
		}

	}

	void levelCompleted()
	{
		Debug.Log ("editor complete....");

		// The score summary appears only in the user-levels scene; elsewhere only effects and
		// sound run. It draws this level's score first, so the total saved includes it.
		if (Application.loadedLevelName == "LEVEL_USERS")
		{
			DisplaySummary ();
		}
		// Reads, adds and writes the total. With 2000 saved and LvlScore 300, the new total is
		// 2300, the same figure DisplaySummary showed.
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);
        if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
            SoundManager.obj.PlaySource1Clip(0, 1f);
        }
		// The panel opens 1.5 s later, while the end effects play. The string must match the
		// method name on LevelComplte_BikeMaster.
		lvlCompleteScriptRef.Invoke("Open",1.5f);
		StartCoroutine (showLevelCompAnim ());

		if (SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip (0,0f," no char sound");
		}

		StopCamera ();
		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));

	}

	void DisplaySummary ()
	{
        // Random.Range with ints excludes the upper bound, so the score is 100 to 499.
        LvlScore = Random.Range(100, 500);
        summaryTxts[0].text = "Level Score :   " + LvlScore;
		summaryTxts[1].text = "FLips :    0";
		summaryTxts[2].text = "Total Score :   " + (PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0) + LvlScore);
	}

	void StopCamera()
	{
		isLevelCompleted = true;
	}

	public static void NotifyLevelFail()
	{
		Debug.Log ("Notifying level fail.. in level editor " + Application.loadedLevelName);
		levelFailEvent();
	}

	public static void NotifyLevelComplete(Vector3 position)
	{
		// Must be set before the event is raised, because the handler's coroutine reads it.
		lcEffectsPos = position;
		Debug.Log ("pos to celebrate");
		levelCompleteEvent();
	}

	IEnumerator showLevelCompAnim() 
	{
		GameObject eff = (GameObject)Instantiate(GameEffectsControler.instance.particleSystems[0]);
		// Offsets use xOffsets to spread effects left of the finish; the first sits 3 units up.
		eff.transform.position = lcEffectsPos - new Vector3(xOffsets[0], -3, 0);
		
		// Three end effects half a second apart; xOffsets must have at least three entries.
		for (int i=0;i<3;i++)
		{
			eff = (GameObject)Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
			eff.transform.position = lcEffectsPos - new Vector3(xOffsets[i], 0, 0);
			yield return new WaitForSeconds(0.5f);
		}
	}

	public void GoHome()
	{
		SceneManager.LoadScene ("MainMenu");
	}

	public void CheckBack()
	{
		// While in test mode the back press does nothing.
		if (!MainView.nowinTestMode)
		{
			SceneManager.LoadScene ("MainMenu");
		}
	}
	public void ShowPublish(string code)
	{
		// Opens the popup before the code is set on it.
		publishScriptRef.Open ();
		publishScriptRef.ShowPublishedCode(code);
  }

  public void Continue_UserLevel()
  {
	  SceneManager.LoadScene("MainMenu");
  }
}
