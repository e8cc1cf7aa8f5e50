/*
 * Detects the bike reaching the finish line and reports completion to the controller of the
 * scene's kind, chosen by isEditor. Only the collider named "BikeCollisionBody" counts, and only
 * until that controller's isLevelCompleted flag is set.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {
	
	public bool isEditor;
	
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D colInfo) 
	{
		if (isEditor)
		{
			if (colInfo.name=="BikeCollisionBody" && !LevelEditorController.isLevelCompleted)
			{
				// While tutorial help is active, touching the finish advances the tutorial instead
				// of completing the level.
				if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
				{
					Tutorialhelp.Helpcount++;
					Tutorialhelp.Obj.Nexthelp ();
				}
				else 
				{
					LevelEditorController.NotifyLevelComplete(transform.position);
				}
			}
		}
		else {
			if (colInfo.name=="BikeCollisionBody" && !GameController.isLevelCompleted)
			{
				GameController.NotifyLevelComplete(transform.position);
			}
		}
	}
}
