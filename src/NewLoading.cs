/*
 * Shows scene-loading progress. A static AsyncOperation is started by LoadTheLevel or the
 * ChangeScenewithDelay coroutine, and Update polls it each frame. Because the field is static,
 * every instance shares one operation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class NewLoading : MonoBehaviour {

    public Image LoadingBar;
    public Text progressTxt;
    public static AsyncOperation asyncObjectkk;
    public static int Int_valkk = 0;

    // Use this for initialization
	public void Awake () {

         LoadingBar.fillAmount = 0.0f;

	}

    void Start()
    {
        LoadingBar.fillAmount = 0.0f;
	}
    IEnumerator ChangeScenewithDelay(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        asyncObjectkk = SceneManager.LoadSceneAsync("InGameNew");
        asyncObjectkk.allowSceneActivation = true;

    }
   

    // Update is called once per frame
    void Update()
    {
        if (asyncObjectkk == null)
        {
            return;
        }

         // Progress 0.9 gives 90, shown as "loading...90 %" with fillAmount 0.9; Min caps it at
         // 100.
         int progressPercentage = Mathf.Min((int)( (asyncObjectkk.progress*100)), 100);
		
        progressTxt.text = "loading..."+progressPercentage+" %";

        LoadingBar.fillAmount= progressPercentage/100f;
    }

    public static void LoadTheLevel(string str)
    {
        Int_valkk = 0;

        asyncObjectkk = Application.LoadLevelAsync(str);

    }

}
