/*
 * A level button on a slider that grows when it is near objToCheck and then records its number as
 * the selected level. Start saves the local position and allows the check only after 0.5 s. A
 * locked button (isLock 1) takes col2, any other value col1.
 */
using UnityEngine;

public class LevelSObject : MonoBehaviour 
{
	public Transform objToCheck;
	public Transform selected;
	public TextMesh lvlNumber;
	public SpriteRenderer skin;

	public SliderControllerNew sliderControlerRef;
	public CreateLevelButtons_BM levelsBtnCreatorRef;

	public int isLock=0;

	Vector3 orgPos;
	bool canCheck;

	Color col1;
	Color col2;

	void Start () 
	{
		orgPos = transform.localPosition;
		Invoke ("ActiveChecking", 0.5f);
	}

	public void UpdateSprite()
	{
		// Level numbers start at 1, so level 1 uses _sprits[0].
		skin.sprite = levelsBtnCreatorRef._sprits [int.Parse (lvlNumber.text) - 1];
	}

	void ActiveChecking ()
	{
		canCheck = true;
	}
	
	void LateUpdateA () 
	{
		if (!canCheck)
			return;
		
		// Rounded distance under 4 counts as focused. A distance of 3.2 rounds to 3 and scales the
		// button to 9; 5.0 scales it to 8.1.
		if (checkFocusedBtn () < 4) { 
			iTween.ScaleTo (gameObject, iTween.Hash ("Scale", Vector3.one * 9, "time", 0.5));
			LevelSelection_BikeMaster.SelectedLevel = int.Parse (lvlNumber.text);	
		} 
		else 
		{
			iTween.ScaleTo(gameObject, iTween.Hash("Scale", Vector3.one * 8.1f, "time", 0.5));
		}

		if (isLock == 1) {
			skin.color = col2;
		} 
		else {
			skin.color = col1;
		}
	}
	
	int checkFocusedBtn ()
	{
		
		int dist = Mathf.RoundToInt (Vector3.Distance (transform.position, objToCheck.position));
		
		Debug.Log (name + " : " + dist);
		
		return dist;
	}
}
