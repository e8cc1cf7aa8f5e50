/*
 * Controls the user-levels popup. Open shows it, plays three staggered groups of intro tweens and
 * resets both scrollbars shortly after. Every other public method closes the popup and hands over
 * to the main menu, world selection, or the created or downloaded level popup. The last two also
 * ask their slider's static instance to fill its items.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLevels_BM : MonoBehaviour {

	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM woldselectionRef;
	public GameObject[] objectsType1,objectsType2,objectsType3;
	float val=1000;
	public GameObject userLevelsPop,createPop1,createPop2,downloadPop;

	public Scrollbar scroll,scroll2;
	public SlidercreatelvlControlHorizontal userCreatedLvlsScriptRef;

	void OnEnable(){
	}

	void SetScrolValToStart(){
		scroll.value=0;
		scroll2.value=0;
	}

	public void Close(){
		userLevelsPop.SetActive(false);
	}
	
	public void Open(){
		userLevelsPop.SetActive(true);
	
		foreach (GameObject ob in objectsType1) {
			iTween.Stop( ob);
			// Each object drops in from val (1000) units above its position over one second.
			iTween.MoveFrom( ob, iTween.Hash("y",ob.transform.position.y+val, "time",1f, "delay",0f));
		}
		float d=0.3f;
		foreach (GameObject ob in objectsType2) {
			iTween.Stop( ob);
			// These grow from zero scale, with delays of 0.3, 0.5, 0.7 seconds and so on.
			iTween.ScaleFrom( ob, iTween.Hash("Scale",Vector3.zero, "time",0.5f, "delay",d));
			d+=0.2f;
		}
		d=0;
		foreach (GameObject ob in objectsType3) {
			iTween.Stop( ob);
			// These rise from 1000 units below, with delays of 0, 0.3, 0.6 seconds and so on.
			iTween.MoveFrom( ob, iTween.Hash("y",ob.transform.position.y-val, "time",0.5f, "delay",d));
			d+=0.3f;
		}
		// Both scrollbars return to 0 half a second after the popup opens.
		Invoke("SetScrolValToStart",0.5f);
	}


	public void OpenMenu(){
		Close ();
		menuScriptRef.Open (0);
	
	}
	public void OpenWorldSelection(){
		Close ();
		woldselectionRef.Open ();
	}
	public void OpenCreatedLvlPop(){
		Close ();
		createPop1.SetActive (true);
		SlidercreatelvlControlHorizontal.mee.setCreatedItems ();
	}
	public void OpenDownloadedLevels(){
		Close ();
		downloadPop.SetActive (true);

		SliderControlHorizontal.mee.setDownloadedItems ();
	}
}
