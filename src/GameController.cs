/*
 * Runs the end of one level: the static Notify methods raise the fail or complete event, and the
 * handlers subscribed in OnEnable hide controls, play sounds, show result pages and run ad
 * actions. Each fail takes 100 points off the level's entry in levelscores, but never below half
 * its fixedscores value. A completed level pays that score plus a random bonus as coins and
 * updates the saved unlock count. The static flags islevelfailed_kk and isLevelCompleted let each
 * outcome happen at most once, until Start and OnEnable clear them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public GameObject _startCam;
    public Levelfail levelFailRef;
    public LevelFail_BikeMaster _levelFailRef;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public static bool islevelfailed_kk = false;
    public Text[] summaryTxts;
    public Image fuel_Scroll;
    public int fuel_amount;
    public GameObject levelComplete;
    bool isactive;
    public static int TotalScore = 0;
    public string Gamestatus = "Ingame";
    public static GameController Instance;
    /// <summary>
    /// Both tables have 41 entries, 1000 + 500 × index, and are indexed by
    /// LevelSelection_BikeMaster.SelectedLevel. fixedscores gives the bounds, while levelscores
    /// holds the current, penalized value.
    /// </summary>
    public static int[] fixedscores = new int[]{1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500,
        11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500, 16000, 16500, 17000, 17500, 18000, 18500, 19000, 19500, 20000, 20500, 21000};
    /// <summary>
    /// Being static, levelscores keeps its penalties across scene reloads, and nothing in this
    /// class restores it.
    /// </summary>
    public static int[] levelscores = new int[]{1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500,
        11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500, 16000, 16500, 17000, 17500, 18000, 18500, 19000, 19500, 20000, 20500, 21000};
    public static int starsCollected = 0;
    public static Vector3 savepoint = Vector3.one;
    public static int RateLevelNo;
    public static int totalFails = 0;
    public static string WonedReward = "0";

    /// <summary>
    /// Only xOffsets[0] is read, for the effect.
    /// </summary>
    private float[] xOffsets = { 3, 1.5f, 0, 3, 1.5f, 0 };
    /// <summary>
    /// Set by StopCamera and cleared only in OnEnable; while it is true, the handlers and the
    /// Notify methods do nothing.
    /// </summary>
    public static bool isLevelCompleted = false;
    static Vector3 lcEffectsPos = Vector3.zero;
    int flips;
    int LvlScore;

    public delegate void LevelFail();
    
    public static event LevelFail levelFailEvent;

    public delegate void LevelComplete();
    
    public static event LevelComplete levelCompleteEvent;

    /// <summary>
    /// Resets the per-level flags, publishes this object as Instance, then runs the ad manager's
    /// in-game actions if one exists.
    /// </summary>
    void Start()
    {
        isactive = true;
        islevelfailed_kk = false;
        BS_Menu.isNextLevelClicked = false;
        WonedReward = "0";
        Instance = this;
        Gamestatus = "Ingame";

       
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, 1, 0);
        }
    }

    void Update()
    {
        FuelScroll();
    }

    void OnApplicationPause()
    {
    }

    /// <summary>
    /// Subscribing here pairs with the removal in OnDisable, so a disabled or destroyed controller
    /// no longer receives the static events.
    /// </summary>
    void OnEnable()
    {
        levelFailEvent += callinglevelFailed;
        levelCompleteEvent += levelCompleted;
        isLevelCompleted = false;
    }

    void OnDisable()
    {
        levelFailEvent -= callinglevelFailed;
        levelCompleteEvent -= levelCompleted;
    }

    public void callinglevelFailed()
    {
        // The two flags make the fail path run only once, and a fail after a completion is
        // ignored.
        if (isLevelCompleted || islevelfailed_kk) { return; }

        if (RBike.obj) { RBike.obj.HideControls();}

        if (_levelFailRef) { _levelFailRef.OpenLevelfailpage(); }

        Debug.Log("kkkkk__in level fail pagee");
        islevelfailed_kk = true;
        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(1, 0.5f);
            SoundManager.obj.stopBikeSound();
        }
        // For level index 0 the score goes 1000, 900, 800 and so on; the clamp keeps it between
        // 500 and 1000, so it reaches 500 on the fifth fail and stays there.
        levelscores[LevelSelection_BikeMaster.SelectedLevel] -= 100;
        levelscores[LevelSelection_BikeMaster.SelectedLevel] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel], fixedscores[LevelSelection_BikeMaster.SelectedLevel] / 2, fixedscores[LevelSelection_BikeMaster.SelectedLevel]);
        totalFails++;
        // The star count only drops while it is above 1, so fails stop lowering it at 1.
        if (LevelComplte_BikeMaster.StarCount > 1)
        {
            LevelComplte_BikeMaster.StarCount--;
        }
        if (totalFails >= 20)
        {
            totalFails = 0;
        }

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LF, LevelSelection_BikeMaster.SelectedLevel, PlayerPrefManager.getIntVal( PlayerPrefManager.totalScore));
        }
    }

    /// <summary>
    /// Plays the same sounds as a completion and sets isLevelCompleted through StopCamera, which
    /// blocks any later fail or completion handling.
    /// </summary>
    public void LevelFailed()
    {
        if (isLevelCompleted) { return; }

        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(0);
        }
       
        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        StopCamera();
    }

    public void levelCompleted()
    {
        if(isLevelCompleted) { return; }
        if (SoundManager.obj)
        {
            SoundManager.obj.StopBgM();
            SoundManager.obj.PlaySource1Clip(0);
        }
        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource3Clip(0, 0, " no char sound");
        }
        StopCamera();
        Debug.Log("lvcompleted......");
        // The score is read here, before DisplaySummary pays it out as coins.
        LvlScore = levelscores[LevelSelection_BikeMaster.SelectedLevel];
        lvlCompleteScriptRef.Invoke("Open", 1.5f);
        UnlockNextLevel();
        StartCoroutine(showLevelCompAnim());
        Debug.Log("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked));
        DisplaySummary();
        
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LC, LevelSelection_BikeMaster.SelectedLevel , PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore));
        }
    }


    /// <summary>
    /// Raising the event needs a subscriber, which an enabled GameController adds in OnEnable. The
    /// flag check stops a second fail, or a fail after completion, from reaching the handler.
    /// </summary>
    public static void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail..");
        if (!isLevelCompleted && !islevelfailed_kk)
        {
            levelFailEvent();
        }
    }

    /// <summary>
    /// The position is stored before the event is raised because levelCompleted starts the effect
    /// coroutine that reads it.
    /// </summary>
    public static void NotifyLevelComplete(Vector3 position)
    {
        if (!isLevelCompleted && !islevelfailed_kk)
        {
            
            lcEffectsPos = position;
            Debug.Log("pos to celebrate");
            levelCompleteEvent();
        }
    }

    IEnumerator showLevelCompAnim()
    {
        GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems[0]) as GameObject;
        // Subtracting (3, -3, 0) places the effect 3 units left of and 3 units above the given
        // position; for example, (10, 0, 0) gives (7, 3, 0).
        eff.transform.position = lcEffectsPos - new Vector3(xOffsets[0], -3f, 0);

        // The loop only waits three half-second steps, 1.5 seconds in all, and changes nothing.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void GoHome()
    {
        SceneManager.LoadScene("MainMenu");
       // LoadScene finishes on a later frame, so this reset still runs.
       totalFails = 0;
    }

    public void UnlockNextLevel()
    {
        int prevVal = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked);

        if (SelectWorld_BM.selectedWorld == 1)
        {
            CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW1;
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            prevVal = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked);
            CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW2;
        }

        // The count grows only when the level just finished is the highest one unlocked and the
        // world's total has not been reached. With 3 unlocked, finishing level 3 gives 4, while
        // replaying level 2 keeps 3.
        if (prevVal == LevelSelection_BikeMaster.SelectedLevel && prevVal < CreateLevelButtons_BM.totalLevelsInGame)
        {
            prevVal += 1;
        }
        Debug.Log("lvl unlocked" + prevVal);

        // World 2 keeps its count under its own key; the shared key is for the other worlds.
        if (SelectWorld_BM.selectedWorld != 2)
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, prevVal);
        }
        if (SelectWorld_BM.selectedWorld == 2)
        {

            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, prevVal);
        }
    }

    void DisplaySummary()
    {
        int tempscore = Mathf.Abs(LvlScore);

        // Random.Range with int arguments excludes the upper bound, so the bonus is 50 to 499.
        int tempBonus = Random.Range(50, 500);
        StoreManager.AddCoins(tempscore + tempBonus);
        Debug.Log("Total coins:====" + PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave));
        int totalCoinsGame = Mathf.Abs(StoreManager.GetCoins());
        // Each tween counts from 0 to its value over 2 seconds and calls the named method on every
        // update. The delays of 0.5, 1.2 and 2 seconds reveal the level score, then the bonus,
        // then the total coins.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", tempscore, "time", 2f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween3", "easetype", iTween.EaseType.linear, "delay", 0.5f));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", tempBonus, "time", 2f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween2", "easetype", iTween.EaseType.linear, "delay", 1.2f));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", totalCoinsGame, "time", 2f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween1", "easetype", iTween.EaseType.linear, "delay", 2f));
    }
    /// <summary>
    /// summaryTxts needs three entries: index 0 shows total coins, 1 the bonus and 2 the level
    /// score.
    /// </summary>
    void yourScoreTween1(int score)
    {
       summaryTxts[0].text = "Total Score : " + score;
    }
    void yourScoreTween2(int score)
    {      
       summaryTxts[1].text = "Bonus Score : " + score;
    }
    void yourScoreTween3(int score)
    {     
        summaryTxts[2].text = "Level Score : " + score;
    }

    void StopCamera()
    {
        isLevelCompleted = true;
    }


    /// <summary>
    /// The bar drains only while an object named ALLBIKES exists. 0.5 × deltaTime / 20 is 0.025 per
    /// second, so a full bar of 1 lasts 40 seconds.
    /// </summary>
    public void FuelScroll()
    {
      
        if(islevelfailed_kk) { return;}
        if (GameObject.Find("ALLBIKES"))
        {
            fuel_Scroll.fillAmount -= 0.5f * (Time.deltaTime) / 20;
        }

        // An empty bar opens the fail page directly rather than through NotifyLevelFail, and does
        // so on each frame the bar stays at or below 0.
        if (fuel_Scroll.fillAmount <= 0)
        {
            _levelFailRef.OpenLevelfailpage();
        }
        // Once the completion page is showing, the bar is refilled to 1 every frame.
        if (levelComplete.activeInHierarchy)
        {
            isactive = false;
            fuel_Scroll.fillAmount = 1;
        }
    }
}
