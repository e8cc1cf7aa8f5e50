/*
 * Runs the level-fail screen. Each time it is enabled, it plays its audio, hides the pause button,
 * registers the page with BackNavController and sets the game status. Update turns mouse clicks
 * into raycasts from targetCamera and sends hits on colliders named "Home" or "Levelreplay" to
 * LevelFail_BikeMaster. Clicks count only after retryReady is true: OnEnable clears it and
 * MakeretryReadyTrue sets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Levelfail : MonoBehaviour
{
	public GameObject 	Titleobj;
	public GameObject 	Home;
	public GameObject 	Replay;
	public GameObject 	Moregames;
	public GameObject 	Bg;

	public Camera targetCamera;

	public LevelFail_BikeMaster levelFail_BMRef;

	public GameObject pauseBtn;

	public GameObject LevelFail_CamPic;
	
	/// <summary>
	/// Static, so the count runs across showings and scene loads. It counts 1, 2 and then goes back
	/// to 0 on the third fail.
	/// </summary>
	private static int LevelFailCount;
	
	public static Levelfail Instance;
	private Sprite Spr1;
	public bool retryReady;

	int temp;

	RaycastHit hit = new RaycastHit ();
	void  Start ()
	{
		Instance = this;
	}

	void  OnEnable ()
	{
        // The AudioSource is added on the first showing only.
        if (!GetComponent<AudioSource>())
            gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().Play();
		pauseBtn.SetActive (false);
		retryReady = false;
		
		UpdatePageStatus ();

		if (GameController.Instance)
			GameController.Instance.Gamestatus = "Levelfail";
	}

	void MakeretryReadyTrue ()
	{
		retryReady = true;
	}
	
	void Enablebg ()
	{
		Bg.SetActive (true);
	}
	
	void Update ()
	{
		if (!retryReady) {
			return;
		}

		if (Input.GetMouseButtonDown(0)) 
		{
			Ray ray = targetCamera.ScreenPointToRay (Input.mousePosition);

			// Physics.Raycast hits only 3D colliders, so the buttons need 3D colliders, not 2D
			// ones.
			if (Physics.Raycast (ray, out hit)) 
			{
				Debug.Log (hit.collider.name);
				if (hit.collider.name == "Home") {
					Debug.Log ("GO home");
					// ScaleFrom starts the button at 1.2 times its size and shrinks it back, as
					// press feedback.
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					levelFail_BMRef.GoHome ();
				}
				else if (hit.collider.name == "Levelreplay") {
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					levelFail_BMRef.Replay();
				}
			}
		}
	}
	
	public void backClose ()
	{
		// The scene changes only when the status is already "Levelfail", which OnEnable sets.
		if(GameController.Instance.Gamestatus=="Levelfail")
		{
			SceneManager.LoadScene ("MainMenu");
		}
		GameController.Instance.Gamestatus = "Levelfail";
		BS_Menu.isNextLevelClicked=true;
	}

	
	public void UpdatePageStatus ()
	{
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		// Unsubscribes first, so showing the screen again does not add the handler twice.
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent += checkBack;
		// A substring check: the page counts as registered if its name appears anywhere in the
		// string, including inside a longer name.
		if (!BackNavController.pageNavigationStr.Contains (name)) {

			BackNavController.pageNavigationStr += "_" + name;
			BackNavController.Instance.Checklist (gameObject);
			Debug.Log (" add this Name " + name);
		}
		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);


		LevelFailCount++;
		if (LevelFailCount == 3) {
			LevelFailCount = 0;
		}
	}

	
	void checkBack ()
	{
	}

	public void  ShowUnlockAllLevels ()
	{
		// Both branches increment, so temp goes 1, 2, then back to 0 and 1 on the next call.
		if (temp > 1) {
			temp = 0;
		}
		
		if (temp == 0)
		{
			temp++;
		} 
		else {
			temp++;
		}
	}
	
	
	public void  HideUnlockAllLevels ()
	{
	}
	
	
	public void PurchaseAllLeveslAndBike ()
	{
		HideUnlockAllLevels ();
	}
}
