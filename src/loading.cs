/*
 * Shows a loading overlay that survives scene changes: LoadTheLevel starts an async load held in a
 * static field, Update mirrors its progress to text and bar, and OnLevelWasLoaded clears it,
 * hiding the overlay unless the scene name contains "Game".
 */
using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour {

	public static AsyncOperation asyncObject; 
	public GameObject img;
	public Text progressTxt;
	public GameObject bikeImg;
	public static int Int_val;
	static Vector3 ImgOrgPos ;

	public static loading Instance=null;

	public Image LoadingBar;

	public static string levelname=string.Empty;

	public void Awake(){
		// Must survive the load so that OnLevelWasLoaded runs afterwards.
		DontDestroyOnLoad (this.gameObject);
		Instance = this;

		LoadingBar.fillAmount = 0f;
	}

	public static void LoadTheLevel(string str){
		Int_val = 0;
		Debug.Log("--- loading lvl"+str);
			asyncObject = Application.LoadLevelAsync(str);
	}
	public void Update () {
		if (asyncObject == null)
			return;
		
		if (img && !img.activeInHierarchy)
		{
			img.SetActive(true);
			iTween.FadeTo(img,iTween.Hash("a",0,"time",0.5f));

			LoadingBar.fillAmount = 0f;
		}
		// For example, progress 0.456 gives 45, so the text reads 45 % and the fill is 0.45.
		int progress = Mathf.Min((int)(asyncObject.progress*100),100);
		progressTxt.text = "loading..."+progress+" %";
		LoadingBar.fillAmount = progress/100f;
	}


	public void HandleActive(bool On)
	{
		img.SetActive(On);

		if (On)
		{
			progressTxt.text = "99%";
		}
	}

	void OnLevelWasLoaded(){
		progressTxt.text = "99%";

			if (Application.loadedLevelName.Contains("Game"))
			{
			}
			else
			{
				img.SetActive(false);

			}
		
		// Stops Update until the next LoadTheLevel.
		asyncObject = null;
	}




}
