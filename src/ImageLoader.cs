/*
 * Shows an optional full-screen image downloaded from a URL before the menu scene loads, and
 * drives a progress bar and percentage label from whichever operation is running.
 * loadImageForMenuAd picks the path: either the download coroutine, or a scene load that can be
 * delayed. A downloaded image stays until its close button is pressed, which then starts the scene
 * load; a failed download starts the load at once. Update reads the shared www2 and
 * AsyncOperationObj fields that these paths set.
 */
using UnityEngine;
using System.Collections;

public class ImageLoader : MonoBehaviour
{
    GameObject menuImg;

    public string menuLevelName = "EnterUrMenupageName";
    public string gamePackageName = "YouPackageName";
    public int menuLevelLoadTime = 1;
    public bool isPortraitGame;
    public GUIStyle closeBtn;
    public static ImageLoader mee;
    public bool closeButtonIsLeftSide;

    public GameObject ProgressBar;
    [HideInInspector]
    public AsyncOperation AsyncOperationObj = null;
    Vector3 progressBarLocalScale;

    private WWW www2;
    bool isShowingMenuAd;

    public TextMesh ProgressStatus;
    public int ProgressCount;
    // Use this for initialization
    void Awake()
    {
        // Caching the starting scale lets Update change only x, so y and z keep their inspector
        // values; ProgressBar must be assigned before Awake runs.
        progressBarLocalScale = ProgressBar.transform.localScale;
    }
    public void loadImageForMenuAd(string menuAdVal, string imageToLoad)
    {
        Debug.Log("loadImageForMenuAd>>>>>>>>>>>>>>>>>>>>>>>>>>");
        int nextLevelMenuAdVal = 0;
        // If parsing fails the value stays 0: "1" gives 1 and the image path, while "abc" gives 0
        // and the menu scene loads.
        int.TryParse(menuAdVal, out nextLevelMenuAdVal);
        if (nextLevelMenuAdVal == 1)
        {
            // When the flag is 1 but the URL has two characters or fewer, neither the image nor
            // the scene load is started.
            if (imageToLoad != null && imageToLoad.Length > 2)
            {
                StartCoroutine(LoadImage(imageToLoad));

            }
        }
        else
        {
            Debug.Log("renlatia nomenu ad require..");
            GameObject GameConfigs = GameObject.Find("GameConfigs2015");
            if (GameConfigs != null)
            {
            }


            if (menuLevelLoadTime != 0)
            {
                // Invoke finds the method by its name string, so renaming loadmenusomedelay also
                // requires changing this string.
                Invoke("loadmenusomedelay", menuLevelLoadTime);
            }
            else
            {
                loadmenusomedelay();
            }

        }
    }
    void loadmenusomedelay()
    {
        AsyncOperationObj = Application.LoadLevelAsync(menuLevelName);
    }
    IEnumerator LoadImage(string url)
    {
        isShowingMenuAd = true;
        www2 = new WWW(url);
        yield return www2;

        if (www2.error == null)
        {
            menuImg = new GameObject();
            menuImg.AddComponent<GUITexture>();
            // A zero scale with a pixelInset the size of the screen makes the texture cover the
            // screen in pixel units.
            menuImg.transform.localScale = Vector3.zero;
            menuImg.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
            menuImg.transform.position = new Vector3(0, 0, 11);
            menuImg.GetComponent<GUITexture>().texture = www2.texture;
        }
        else
        {
            loadmenusomedelay();
            print("renlatia pic png NOT loaded IO=" + url);
        }
    }



    void Start()
    {

        // The static reference is set in Start, so anything that reads it earlier gets null.
        mee = this;
        if (closeBtn == null || closeBtn.normal.background == null)
        {
            Debug.LogWarning("Hello...Pls add Close button image to the CloseBtn style in ImageLoader.cs");
            new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showUnityMsg", "Check: Close Button In ImageLoader.");
        }
    }

    void OnGUI()
    {
        // The square button is Screen.width / 15 wide and sits 10 px from the top; at a width of
        // 1200 it is 80 px wide, with x at 1100 on the right or 100 on the left.
        if (menuImg != null && !closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width - Screen.width / 12, 10, Screen.width / 15, Screen.width / 15), string.Empty, closeBtn))
        {
            menuClickFun();
        }
        if (menuImg != null && closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width / 12, 10, Screen.width / 15, Screen.width / 15), string.Empty, closeBtn))
        {
            menuClickFun();
        }
    }

    void menuClickFun()
    {
        Destroy(menuImg);
        // Disabling the component stops OnGUI, so the close button is no longer drawn after it is
        // pressed.
        this.enabled = false;

        GameObject GameConfigs = GameObject.Find("GameConfigs2015");
        if (GameConfigs != null)
        {
        }
        loadmenusomedelay();
    }

    void Update()
    {
        if (AsyncOperationObj != null)
        {
            // The 1.15 factor lets the bar reach full earlier; progress 0.5 gives 0.575 (57%), and
            // 0.9 gives 1.035, which is clamped to 1 (100%).
            progressBarLocalScale.x = AsyncOperationObj.progress * 1.15f;
            progressBarLocalScale.x = Mathf.Clamp(progressBarLocalScale.x, 0, 1);
            ProgressBar.transform.localScale = progressBarLocalScale;
            ProgressStatus.text = "Loading " + ((int)(progressBarLocalScale.x * 100)).ToString() + "%";
            ProgressCount = (int)(progressBarLocalScale.x * 100);
        }

        if (isShowingMenuAd)
        {
            // Download progress is shown only until a scene load starts; after that, the block
            // above drives the bar.
            if (AsyncOperationObj == null)
            {

                if (www2 != null)
                {
                    progressBarLocalScale.x = www2.progress;
                    progressBarLocalScale.x = Mathf.Clamp(progressBarLocalScale.x, 0, 1);
                    ProgressBar.transform.localScale = progressBarLocalScale;
                    ProgressStatus.text = "Loading " + ((int)(progressBarLocalScale.x * 100)).ToString() + "%";
                    ProgressCount = (int)(progressBarLocalScale.x * 100);
                }
            }
        }

    }
    public static bool needChartBoost = true;
}
