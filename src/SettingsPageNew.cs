/*
 * Runs a settings page that slides its elements in when opened and toggles sound. The sound state
 * is kept in PlayerPrefs under "ismute" and applied through AudioListener.volume. It also offers a
 * more-games button and a privacy link.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPageNew : MonoBehaviour
{
    public GameObject pagetitle, homebtn, Soundbtn, moregamesbtn, bgobj;

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static SettingsPageNew Obj;

    public Sprite soundOnSprite, soundOffSprite;

    void Awake()
    {
        Obj = this;
    }
    /// <summary>
    /// Follows the code as written: a stored 1 sets volume 1 and the on sprite, and any other value
    /// mutes and shows the off sprite.
    /// </summary>
    void setsoundimg()
    {
        if (PlayerPrefs.GetInt("ismute") == 1)
        {
            AudioListener.volume = 1;
            Soundbtn.GetComponent<Image>().sprite = soundOnSprite;
        }
        else
        {
            AudioListener.volume = 0;
            Soundbtn.GetComponent<Image>().sprite = soundOffSprite;
        }
    }
    public void onClickHome()
    {
        closePage();
    }
    public void openPage()
    {
        // Activation comes first so the iTween components added below can run their updates.
        gameObject.SetActive(true);
        setsoundimg();
        // animate pagetitle
        iTween.MoveFrom(pagetitle, iTween.Hash("x", -1500, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(bgobj, iTween.Hash("x", -1700, "time", 0.4f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveFrom(moregamesbtn, iTween.Hash("x", -1500, "time", 0.4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(Soundbtn, iTween.Hash("x", -1500, "time", 0.4f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(homebtn, iTween.Hash("x", -1500, "time", 0.4f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

    }

    public void closePage()
    {
        gameObject.SetActive(false);
    }
    public void onClickSound()
    {
        // GetInt returns 0 for a missing key, so the first toggle stores 1.
        if (PlayerPrefs.GetInt("ismute") == 1)
        {
            PlayerPrefs.SetInt("ismute", 0);

        }
        else
        {
            PlayerPrefs.SetInt("ismute", 1);
        }
        setsoundimg();
    }
    public void onClickMoregames()
    {
        // Unity's bool conversion on the object skips the call when no AdManager instance is
        // present.
        if (AdManager.instance)
        {
            AdManager.instance.ShowMoreGames();
        }
    }
    public void onClickPrivacybtn()
    {
        Application.OpenURL("https://privacy.studio.example/");
    }
}
