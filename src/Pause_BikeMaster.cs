/*
 * Pause panel that freezes game time, silences audio and hides the bike controls while open, and
 * undoes those steps on close. Open activates the object, which fires OnEnable to set the time
 * scale to zero, then registers the panel with the back-navigation controller. Replay and goHome
 * call Close first, so time runs and audio returns before a new scene is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_BikeMaster : MonoBehaviour {

	public GameObject[] objectsType1, objectsType2; // ButtonName[]

	float val = 100f;

	void OnEnable(){
		// Runs on every activation, including through Open, so time stops even when the panel is
		// shown some other way.
		Time.timeScale = 0;
	}


	public void Close(){

		if(RBike.obj)
			RBike.obj.showControls();

		gameObject.SetActive(false);
		// Replay and goHome depend on this reset because they call Close before loading a scene.
		Time.timeScale = 1;

		if(!SoundManager.ismutemusic){
			SoundManager.obj.EnableMusic();
		}

		if(!SoundManager.ismutesound){
			SoundManager.obj.EnableSounds();
		}

		SoundManager.obj.playBikeSound(1,0,true);




		if(SoundManager.obj){
			if(!SoundManager.ismutemusic)
				SoundManager.obj.EnableMusic();
			if(!SoundManager.ismutesound)
				SoundManager.obj.EnableSounds();
		}
	}

	public void Open(){
		gameObject.SetActive(true);
		UpdatePageStatus ();

		// if sound manager available...disable music and sounds
		if(SoundManager.obj){
			SoundManager.obj.DisableSounds();
			SoundManager.obj.DisableMusic();
		}

		if(RBike.obj)
			RBike.obj.HideControls();
	}

	public void Replay(){
		Close();
		// Star count and savepoint are static, so the values set here carry over into the reloaded
		// game scene.
		LevelComplte_BikeMaster.StarCount = 3;
		GameController.savepoint = Vector3.one;

		loading.LoadTheLevel("loadingpage");
		NewLoading.LoadTheLevel("InGameNew");

	}

	public void goHome(){
		Close();

		loading.LoadTheLevel("loadingpage");
		NewLoading.LoadTheLevel("MainMenu");
	}


	public void backClose()
	{

		Close();



	}

	public void UpdatePageStatus ()
	{
		
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		// Removing before adding keeps at most one checkBack subscription from this instance, even
		// though UpdatePageStatus runs on every Open.
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent += checkBack;

		// The match is a substring test, so the name is appended only once. For example, an empty
		// string with a panel named Pause becomes "_Pause". Checklist runs only on that first
		// append.
		if (!BackNavController.pageNavigationStr.Contains (name)) {
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;
			BackNavController.Instance.Checklist (gameObject);
			Debug.Log (" add this Name " + name);
		}

		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
	}


	private void checkBack ()
	{

		if (gameObject.activeSelf) {
		}

	}
}
