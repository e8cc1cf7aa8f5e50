using UnityEngine;
using UnityEngine.SocialPlatforms;

#if UNITY_IPHONE
using UnityEngine.SocialPlatforms.GameCenter;
#endif

public class Menu_BikeMaster : MonoBehaviour {
	public SettingsPageNew _settingsref;

    public static bool goingtoFail;
    public static bool isAuthenticated = false;

    public static Menu_BikeMaster instance;

    public GameObject pagetitle;
    public GameObject startbtn;
    public GameObject settingsbtn;
    public GameObject achbtn;
    public GameObject lbbtn;
    private float moveValue = 150f;

	void Awake(){
        instance = this;

        if (!PlayerPrefs.HasKey(StoreManager.SavedGameCoins)) {
            PlayerPrefs.SetInt(StoreManager.SavedGameCoins, 0);
        }
    }
	
	// Use this for initialization
	void Start () {
        moveValue = Screen.height * 0.2f;
        if (!BS_Menu.isFromNextscene)
            Close();

	}

	public void GotoScene(){
		Application.LoadLevel ("LevelEditor");
	}

	

	public void Close(){  
        gameObject.SetActive (false);  
	}

    public void onClicksettingsbtn()
    {
        _settingsref.openPage();
    }

	public void Open(float delay = 0){

        

        gameObject.SetActive (true);  

        iTween.MoveFrom (pagetitle, iTween.Hash ("x", -1500, "time", 0.4, "delay", 0.0, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom (settingsbtn, iTween.Hash ("x", -1700, "time", 0.4, "delay", 0.2, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom (achbtn, iTween.Hash ("x", -1500, "time", 0.4, "delay", 0.4, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom (lbbtn, iTween.Hash ("x", -1500, "time", 0.4, "delay", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom (startbtn, iTween.Hash ("x", -1500, "time", 0.4, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.Menu, 1, 0);
	}

    public void OpenLevelSelection()
    {
		Close();
    }

    public void OpenWorldSelection(bool isMultiPlayer)
    {

		Close();
    }

    public void OpenLogInPop()
    {
        instance.OpenWorldSelection(true);
    }

    /// <summary>
    /// New navigation buttone implementation
    /// </summary>
    /// <param name="_btn"></param>
    public void BtnClick(string _btn)
    {
        if (_btn == "playBtn")
        {
            BS_Menu.Obj.ShowLevels();
            if (SoundManager.obj)
                SoundManager.obj.Buttonclicksound();
        }
    }

    public bool isMenuOpen()
    {
        return gameObject.activeInHierarchy;
    }

}
