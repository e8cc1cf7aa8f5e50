/*
 * Steps a player through an editor screen with help pictures. In HelpMode, Start schedules the
 * first help and the button and scroll locks. Each later call to Nexthelp uses the static
 * Helpcount to choose a picture number and position. ShowHelp draws picture HelpNum from the
 * TutSprite list and places or hides the pointing arrow. The statics HelpNum, Xpos and Ypos carry
 * the chosen values to CallAfterDlay, which shows them half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutorialhelp : MonoBehaviour
{
    public GameObject Objlistpar, Themeslistpar, Inventorybtn, Themebtn, Scorebar, Inventorylist,Snapbtn,
        Themesbtn,Endpointbtn,Startpointbtn,Testlevelbtn;
    public InventoryList _Inventlist;
    public MainView _mainview;
    public string Allimages = "***********imgs****";
    public static int Helpcount;
    /// <summary>
    /// These are static, so HelpMode and Helpcount keep their values between scene loads; Awake
    /// resets the count only in help mode.
    /// </summary>
    public static bool HelpMode = true;
    public static Tutorialhelp Obj;
    public GameObject Help_images, HelpHolder, Arrow,okBtn;
    public static int HelpNum,Xpos,Ypos;
    void Awake()
    {
        HelpHolder.SetActive(false);
        Obj = this;
        if (HelpMode)
        {
            Helpcount = 0;
        }
    }
    void Start()
    {
        if (HelpMode)
        {
            Help_images.SetActive(false);
            // Disableallbtns and Checknow both run after 1 second, and the scroll lock after 2
            // seconds.
            Invoke("Disablescrollbar", 2);
            Invoke("Disableallbtns", 1);
            Invoke("Checknow", 1);
        }
    }

    public void  Nexthelp()
    {
        Debug.Log("help count " + Helpcount);
        // Counts outside 1 to 8 change nothing.
        switch (Helpcount)
        {
            case 1:
                HelpHolder.SetActive(false);
                break;
            case 2:
                HelpHolder.SetActive(false);
                HelpNum = 2;
                Xpos = -401;
                Ypos = 119;
                Invoke("CallAfterDlay", 0.5f);
                break;
            // Case 3 shows picture 2 at once with no arrow and without moving the picture, but its
            // Xpos and Ypos are still stored.
            case 3:
                HelpNum = 2;
                Xpos = -383;
                Ypos = 107;
                ShowHelp(HelpNum, 0, 0, 4);
                break;
            // Cases 4 and 5 leave Xpos and Ypos as case 3 set them, so pictures 3 and 4 appear at
            // (-383, 107).
            case 4:
                HelpNum = 3;
                Invoke("CallAfterDlay", 0.5f);
                break;
            case 5:
                HelpNum = 4;
                Invoke("CallAfterDlay", 0.5f);
                break;
            case 6:
                HelpNum = 5;
                Xpos = 0;
                Ypos = 0;
                Invoke("CallAfterDlay", 0.5f);
                break;
            case 7:
                HelpNum = 6;
                HelpHolder.SetActive(false);
                break;
            case 8:
                HelpNum = 7;
                Invoke("CallAfterDlay", 0.5f);
                okBtn.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Direction 5 moves the picture itself to Xpos, Ypos and leaves the arrow hidden.
    /// </summary>
    void CallAfterDlay()
    {
        ShowHelp(HelpNum, Xpos, Ypos, 5);
    }
    public void gotoEditor()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void ShowHelp(int HelpNum, float xpos = 0, float ypos = 0, int direction = 4)
    {
        HelpHolder.SetActive(true);
        // HelpNum is 1-based: 1 picks tutImages[0], and 0 would be out of range.
        Help_images.GetComponent<Image>().sprite = Help_images.GetComponent<TutSprite>().tutImages[HelpNum - 1];
        Help_images.SetActive(true);
        // The arrow is positioned and hidden first, and only directions 0 to 3 show it again.
        Arrow.transform.localPosition = new Vector3(xpos, ypos, 0);
        Arrow.SetActive(false);
        if (direction == 5)
        {
            Help_images.transform.localPosition = new Vector3(xpos, ypos, 0);
        }
        // Directions map to arrow rotations about z: 0 is 180°, 1 is 90°, 2 is 0° and 3 is 270°.
        switch (direction)
        {
            case 0:
                Arrow.transform.localEulerAngles = new Vector3(0, 0, 180);
                Arrow.SetActive(true);
                break;
            case 1:
                Arrow.transform.localEulerAngles = new Vector3(0, 0, 90);
                Arrow.SetActive(true);
                break;
            case 2:
                Arrow.transform.localEulerAngles = new Vector3(0, 0, 0);
                Arrow.SetActive(true);
                break;
            case 3:
                Arrow.transform.localEulerAngles = new Vector3(0, 0, 270);
                Arrow.SetActive(true);
                break;
            case 4:
                Arrow.SetActive(false);
                break;
        }
    }

    public void Disableallbtns()
    {
        Inventorybtn.GetComponent<Button>().enabled = false;
        Snapbtn.GetComponent<Button>().enabled = false;
        Themebtn.GetComponent<Button>().enabled = false;
        Endpointbtn.GetComponent<Button>().enabled = false;
        Testlevelbtn.GetComponent<Button>().enabled = false;
        // Only children named InventoryObj are touched here; other children keep their button
        // state.
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
        // The first help is picture 1 at (-579, 72), with the arrow turned 180°.
        ShowHelp(1, -579, 72, 0);
    }

    void Checknow()
    {
        // Every child of Objlistpar needs a Button component, since each one is enabled or
        // disabled here.
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = true;
            }
            else
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
    }
    void Disablescrollbar()
    {
        Inventorylist.GetComponent<ScrollRect>().enabled = false;
    }
    public void Disableobjbutton()
    {
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
        Inventorybtn.GetComponent<Button>().enabled = false;
    }
    public void Enableendpoint()
    {
        Endpointbtn.GetComponent<Button>().enabled = true;
    }

    public void HideRTController()
    {
        Enableendpoint();
    }
    public void DisbleStartPoint()
    {
        Startpointbtn.GetComponent<Button>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
