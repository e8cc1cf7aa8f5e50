/*
 * Runs the level-select page. OnEnable animates three groups in: one slides down from above, one
 * slides up from below and one fades in. It also sets the title sprite for the selected world.
 * Open and Close switch every object in objs on or off. OpenUpgrade moves on to the upgrade page
 * only when the selected level's button is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	
	public Menu_BikeMaster menuScriptRef;
	
	public UpgradePage_BikeMaster upgradeScriptRef;
	
	public CreateLevelButtons_BM levelButtonsCreatorRef;
	
	public SelectWorld_BM worldSelectionRef;
	
	public GameObject[]	objs;
	
	public GameObject[]	objectsType1;
	public GameObject[]	objectsType2;
	public GameObject[]	objectsType3;
	
	public Image title;
	public Sprite[] titleImgs;
	
	public static int	SelectedLevel;
	
	int levelsUnlocked = 1;
	
	float moveValue = 100;

	void Start()
	{
		Instance = this;
	}
	
	void  OnEnable()
	{	
		foreach (GameObject item in objectsType1) 
		{
			// MoveFrom starts each item 100 units higher and animates it back to its current
			// position.
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y + moveValue, "time", 1));
		}
		
		foreach (GameObject item in objectsType2) 
		{
			iTween.MoveFrom (item, iTween.Hash ("y", item.transform.position.y - moveValue, "time", 1));
		}
		
		foreach (GameObject item in objectsType3) 
		{
			iTween.FadeFrom (item, iTween.Hash ("a", 0, "time", 0.5f));
		}
		
		// selectedWorld starts at 1, so world 1 uses titleImgs[0].
		title.overrideSprite = titleImgs[SelectWorld_BM.selectedWorld - 1];
	
	}
	
	public void  Open ()
	{
		
		foreach (GameObject _obj in objs)
		{
			
			_obj.SetActive (true);
			
		}
	}
	
	
	public void  Close ()
	{
		
		foreach (GameObject _obj in objs) 
		{
			
			_obj.SetActive (false);
			
		}
	}
	
	public void OpenWorldSelection ()
	{
		
		// Only hides this page.
		Close ();
	}
	
	
	public void OpenMenu ()
	{
		Close ();
		menuScriptRef.Open (0f);
	}
	
	
	public void OpenUpgrade()
	{
		Debug.Log ("SelectedLevel " + SelectedLevel + " stats " + levelButtonsCreatorRef.lvlButtons [SelectedLevel - 1].isLock);
		// SelectedLevel starts at 1 and is set by the focused LevelSObject. isLock 0 means
		// unlocked; otherwise the click is ignored.
		if (levelButtonsCreatorRef.lvlButtons [SelectedLevel - 1].isLock == 0) 
		{
			Close ();
			upgradeScriptRef.Open ();
		}
	}
	
	public static LevelSelection_BikeMaster Instance=null;
}
