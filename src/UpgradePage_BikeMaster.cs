/*
 * Upgrade page that hides itself on Awake and is shown through Open. Open swaps set1 for set2,
 * slides the header and buttons in with staggered tweens, and notifies the ad manager. About 0.8 s
 * later it checks the upgrade controller's lock table to decide whether the unlock-all button is
 * shown. Close swaps the sets back, and the back and level buttons then hand over to BS_Menu's
 * level list. Camera and bike helpers play a sound and show an upgrade effect for one second.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UpgradePage_BikeMaster : MonoBehaviour {
    
	public storePageNew _storeref;
	public static int bikeUpgradeVisits=0;

	public Menu_BikeMaster menuScriptRef;
	public UpgradeController_BM upgradeCtrScriptRef;
	public GameObject[] objectsType1,objectsType2;
	public GameObject bikeObjectRef;
	public GameObject set1,set2;
	public GameObject bikeUpgradeEffect;
	public static UpgradePage_BikeMaster instance;
   	public GameObject UnlockAllBikesObj;
	
    private float val = 150;
    public GameObject backbtn, pagetitle, coinsbg, specifidetails,startbtn;
    private Vector3 targPos = Vector3.zero;
    private Vector3 targRotation = Vector3.zero;

    void Awake()
    {
        // The static reference is set before the page hides itself, so other scripts can still
        // reach it and call Open.
        instance = this;
        gameObject.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        // Reverses the set swap made in Open, so one set is active and the other inactive after
        // either call.
        set1.SetActive(true);
        set2.SetActive(false);
    }

    public void Open()
	{
	    gameObject.SetActive(true);
        Debug.Log("Open Upgrade___ Page");
        set1.SetActive(false);
        set2.SetActive(true);
        // The unlock check runs after a delay, so the button state is settled once the entry
        // tweens are underway.
        Invoke("checkNow", 0.8f);		
	
		// MoveFrom starts each element at the given local x and eases it back to its placed
		// position; the delays stagger them at 0, 0.2, 0.4, 0.5, 0.5 and 0.6 seconds.
		iTween.MoveFrom( pagetitle, iTween.Hash("x",-1500, "time",.4, "delay",0d,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom( backbtn, iTween.Hash("x",-1700, "time",.4, "delay",.2,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom( coinsbg, iTween.Hash("x",-1500, "time",.4, "delay",.4,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom( specifidetails, iTween.Hash("x",-1500, "time",.4, "delay",.5,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom( startbtn, iTween.Hash("x",-1500, "time",.4, "delay",.5,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
        // Whether this button animates depends on the state left by an earlier checkNow, because
        // this Open's own check runs 0.8 s later.
        if (UnlockAllBikesObj.activeInHierarchy)
			iTween.MoveFrom( UnlockAllBikesObj, iTween.Hash("x",-1500, "time",.4, "delay",.6,  "islocal",true, "easetype", iTween.EaseType.easeOutBack));
	
		 if(AdManager.instance){
			AdManager.instance.RunActions(AdManager.PageType.Upgrade,1,0);
		}

	}
		
	
	public void onClickstorebtn(){
		_storeref.openPage();
	}
	public void refreshButtons(){
		Invoke("checkNow",0.8f);
	}
	void checkNow(){
		// Any item with lock status 1 keeps the button visible; other values count as unlocked,
		// and an empty array hides it.
		bool allUnlocked = true;
		Debug.Log ("lengtht--------------- "+UpgradeController_BM.itemsLocksStatus.Length);
		for (int i=0; i<UpgradeController_BM.itemsLocksStatus.Length; i++) {
			if(UpgradeController_BM.itemsLocksStatus[i]==1){			
				allUnlocked=false;
			}
		}

		if(allUnlocked==true){
			UnlockAllBikesObj.SetActive(false);
		}else {
			UnlockAllBikesObj.SetActive(true);
		}

	}
   public void OpenLvlSelection (){
		
		Close ();
		BS_Menu.Obj.ShowLevels ();
	}


	public void GotoLevel(GameObject Go=null){
		// Returns without doing anything while the controller reports the current item locked.
		if(upgradeCtrScriptRef.isItemLocked()){
			return;
		}

		if(Go!=null){
			// Go may be null; when it has a collider, that collider is disabled so the object
			// stops receiving clicks.
			if(Go.GetComponent<Collider>()){
				Go.GetComponent<Collider>().enabled=false;
			}
		}
	}
	public void GotoLvlFromWC(){
		// Stores the selected level reduced by one, for example level 3 becomes 2.
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel-1;
		loading.LoadTheLevel("loadingpage");
		NewLoading.LoadTheLevel("InGameNew");
	}

	public void moveCamTo(int i){
		SetBikesRotation();
		
		// Stops any running camera tween first so the new one-second move and rotation do not
		// compete with an earlier one.
		iTween.Stop(Camera.main.gameObject);
		iTween.MoveTo( Camera.main.gameObject, iTween.Hash("position",targPos, "time",1));
		iTween.RotateTo( Camera.main.gameObject, iTween.Hash("rotation",targRotation , "time",1));
	}

	public void SetBikesRotation(){
		if (SoundManager.obj)
		{
			SoundManager.obj.PlaySource1Clip(1, 0);	
		}
		bikeUpgradeEffect.SetActive(true);
		Invoke("hidebikeEffect", 1f);
	}

	void hidebikeEffect()
	{
		// Cancelling also drops later pending calls, so repeated clicks hide the effect one second
		// after the first click.
		CancelInvoke("hidebikeEffect");

		bikeUpgradeEffect.SetActive(false);
	}
	public void AnimateBikeObject(){
		Debug.Log(" bef Complete");

		// Halts any tween on the bike, then completeAnim runs 1.1 s later.
		iTween.Stop(bikeObjectRef);
		Invoke("completeAnim",1.1f);
	}
	
	public void completeAnim(){
		Debug.Log(" on Complete");
	}


	public void backClose(){
		Close();
		BS_Menu.Obj.ShowLevels();
	}


	void checkBack(){
		if(gameObject.activeSelf){
		}
	}
}
