/*
 * Popup shown after a level is published. When enabled, it animates its three groups of elements
 * in and resets the savepoint. It then shows the published code and offers a reload of the current
 * scene or a return to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class publishPop_BM : MonoBehaviour {

	public GameObject[] objectsType1, objectsType2, objectsType3; // ButtonName[]
	public Text publishTxt;
	float val = 200f;

	string[] BadgeNames = new string[3]{"Good Job!","Exciting Drive!","You did it!"};


	void OnEnable(){

		 float defTime = 0.5f;
		// Each object in this group slides in from 200 units above its current y over 0.5 s, after
		// a 0.5 s delay.
		foreach(GameObject obj in objectsType1)
			iTween.MoveFrom(obj, iTween.Hash("y",obj.transform.position.y + val,"time", 0.5f, "delay",0.5f));

		// Delays step by 0.2 s, so the objects pop in one after another at 0.5, 0.7, 0.9 s and so
		// on.
		foreach(GameObject obj in objectsType2){
			iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay",defTime));
			defTime = defTime + 0.2f;
		}

		// This group uses a shorter stagger, at 0.2, 0.3, 0.4 s, with a back ease that overshoots
		// the final size.
		defTime = 0.2f;
		foreach(GameObject obj in objectsType3){
			iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 0.3f, "delay",defTime, "easeType", iTween.EaseType.easeInOutBack));
			defTime = defTime + 0.1f;
		}

		GameController.savepoint = Vector3.one;
	}
		

	public void Close(){

		gameObject.SetActive(false);
		Time.timeScale = 1;
	}

	public void Open(){
		gameObject.SetActive(true);
	}

	public void Replay(){
		// Going through Close sets the time scale back to 1 before the current scene reloads.
		Close();

		Application.LoadLevel(Application.loadedLevel);
	}

	public void GoHome(){

		SceneManager.LoadScene ("MainMenu");
	}

	public void GoHomeMain(){
		SceneManager.LoadScene ("MainMenu");
	}

	public void NextLevel(){
		// The collected-star count is cleared before the main menu loads.
		GameController.starsCollected = 0;

		GoHome ();
	}

	public void ShowPublishedCode (string str)
	{
		publishTxt.text = str;
	}



}
