/*
 * One entry for a downloaded level. It shows the level code with a font sized to the screen and
 * plays the level on a tap.
 */
using UnityEngine;
using Stores;
using System;
using UnityEngine.UI;

public class prevDonloaded : MonoBehaviour {



	public string levelName = string.Empty;
	public GameObject playBtn;

	public Image myLvlGui;
	public Text downloadlvlcodetext;

	bool playactive;

	// Use this for initialization
	void Start () {
		playactive=true;
		// Integer division: a screen 900 pixels wide gives a font size of 20.
		downloadlvlcodetext.fontSize=Screen.width/45;
		downloadlvlcodetext.text=levelName;

	}

	void clickcontrol(Vector2 pos)
	{
		if ((playBtn.GetComponent<GUITexture>().GetScreenRect().Contains(pos))&&playactive)
		{
			PlayDLoadedLevel();

		}

	}


	public void PlayDLoadedLevel()
	{
		Menu.InCrateLvl=false;
		Menu.InDownloadLvl=false;
		print ("playlevel"+levelName);
		// Later taps through clickcontrol are ignored, because only Start sets the flag back to
		// true.
		playactive=false;
	}


	public void Share(){
		Debug.Log ("Share..levelName="+levelName);

		string msg="I have created my own level, play now. Level code: "+levelName+"";

	}








}
