/*
 * Handles clicks on menu objects by their GameObject name. playBtn opens the level page and resets
 * the swipe to 0, and Ride passes itself to UpgradePage_BikeMaster.GotoLevel. Next_Bike and
 * Prev_Bike step through upgrade items, and Wrld_Back returns to the menu page.
 */
using UnityEngine;

public class OnMouseDowns : MonoBehaviour
{
	private void OnMouseDown()
	{
		// Every click first marks a direct click, which a later drag can cancel in BS_Menu.Update.
		BS_Menu.directClick = true;
		if (gameObject.name == "playBtn")
		{
			BS_Menu.Obj.ShowLevels();
			SwipeControl.mee.currentValue = 0;
			Debug.Log("SwipeControl.mee.currentValue  " + SwipeControl.mee.currentValue);
			if (SoundManager.obj)
			{
				SoundManager.obj.Buttonclicksound();
			}
		}
		if (gameObject.name == "Ride")
		{
			UpgradePage_BikeMaster.instance.GotoLevel(gameObject);
			if (SoundManager.obj)
			{
				SoundManager.obj.Buttonclicksound();
			}
		}
		if (gameObject.name == "Next_Bike")
		{
			UpgradeController_BM.obj.NextItem();
			if (SoundManager.obj)
			{
				SoundManager.obj.Buttonclicksound();
			}
		}
		if (gameObject.name == "Prev_Bike")
		{
			UpgradeController_BM.obj.PrevItem();
			if (SoundManager.obj)
			{
				SoundManager.obj.Buttonclicksound();
			}
		}
		if (gameObject.name == "Wrld_Back")
		{
			BS_Menu.Obj.ShowMenu();
			LevelSelection_BikeMaster.Instance.menuScriptRef.Open(0f);
		}
	}
}
