using UnityEngine;

public class Fix3dTextCS : MonoBehaviour {
	public string text;
	public bool tashkeel = true; //Fix only letters
	public bool hinduNumbers = true; //Convert to hindi numbers
	// Use this for initialization
	void Start () {
		// Runs once at start, so later changes to text are not shown.
		gameObject.GetComponent<TextMesh>().text =  ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
