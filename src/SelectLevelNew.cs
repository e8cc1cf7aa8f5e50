/*
 * Drives a five-page level selector. Update turns each left-button press into a call to BtnClicks,
 * which hit-tests three named GUITextures: back, next and previous. Next and previous step the
 * shared movingLevels counter between 1 and 5, show the one dot indicator for that page and slide
 * the allLevelsIn container to that page's fixed local x. The back button hands control to the
 * static menu methods of Menu_Vallavex.
 */
using UnityEngine;

public class SelectLevelNew : MonoBehaviour {

	public GameObject allLevelsIn;

	public GUITexture dots1;
	public GUITexture dots2;
	public GUITexture dots3;
	public GUITexture dots4;
	public GUITexture dots5;

	/// <summary>
	/// Current page index from 1 to 5. It starts at 1 to match Start, which shows dots1.
	/// </summary>
	public int movingLevels = 1;

	// Use this for initialization
	void Start () {
		// 0.01 by 0.014 is the visible dot size. Scale 0 hides a dot.
		iTween.ScaleTo (dots1.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));
	}
	
	// Update is called once per frame
	void Update () {
		// GetMouseButtonDown is true only in the frame of the press, so one click runs BtnClicks
		// once.
		if(Input.GetMouseButtonDown(0))
		{
			BtnClicks(Input.mousePosition);
        }
	}

	/// <summary>
	/// The three checks are independent, and each looks up its button with GameObject.Find on every
	/// click. Those named objects must exist, or GetComponent is called on null. The mouse
	/// position's z is dropped when it converts to Vector2.
	/// </summary>
	void BtnClicks(Vector2 position)
	{
		if(GameObject.Find("backSelLevel").GetComponent<GUITexture>().GetScreenRect().Contains(position))
		{
            Menu_Vallavex.MenuUp ();
			Menu_Vallavex.levelSelectionDown();
			print("this is back btn");
		}

		if (GameObject.Find ("nextSelLevel").GetComponent<GUITexture> ().GetScreenRect ().Contains (position)) {

			// Hides dots1 to dots4 instantly (time 0) before the counter changes. dots5 is left
			// alone because at page 5 a next click moves nothing, so that dot should stay lit.
			iTween.ScaleTo (dots1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots3.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots4.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));

			// Example: going from 2 to 3 lights dots3 and slides the container to x -0.613. The
			// page offsets 1.39, 0.39, -0.613, -1.612 and -2.58 are about one unit apart.
			if (movingLevels < 5) {

				++movingLevels;

				if (movingLevels == 2) {

					iTween.ScaleTo (dots2.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 3) {

					iTween.ScaleTo (dots3.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", -0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 4) {
					
					iTween.ScaleTo (dots4.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", -1.612, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 5) {
					
					iTween.ScaleTo (dots5.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", -2.58, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));
				}

				print ("this is nextSelLevel btn 1 : " + movingLevels);
			}
		}


		if (GameObject.Find ("prevSelLevel").GetComponent<GUITexture> ().GetScreenRect ().Contains (position)) {

			// Mirrors the next handler by hiding dots2 to dots5. dots1 stays because a click at
			// page 1 changes nothing.
			iTween.ScaleTo (dots2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots3.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots4.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));
			iTween.ScaleTo (dots5.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", "easeOutExpo"));


			// No branch is needed for 5, because after the decrement the index is at most 4.
			if(movingLevels > 1)
			{
				--movingLevels;

				if (movingLevels == 1) {

					iTween.ScaleTo (dots1.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					// Page 1's offset of 1.39 is reached only by going back, since Start does not
					// move the container.
					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", 1.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 2) {

					iTween.ScaleTo (dots2.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", 0.39, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 3) {

					iTween.ScaleTo (dots3.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", -0.613, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				} else if (movingLevels == 4) {

					iTween.ScaleTo (dots4.gameObject, iTween.Hash ("x", 0.01, "y", 0.014, "time", 0.3, "delay", 0, "easetype", "easeOutExpo"));

					iTween.MoveTo (allLevelsIn.gameObject, iTween.Hash ("x", -1.612, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo", "islocal", true));

				}

				print ("this is prevSelLevel btn : " + movingLevels);
			}
		}

	
	}
}
