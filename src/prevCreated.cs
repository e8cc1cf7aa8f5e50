/*
 * One entry in the list of levels the player created. It shows the level code and sends a tap to
 * play, edit or share. Which actions a tap can reach depends on the static createlvledit flag on
 * SlidercreatelvlControlHorizontal. Editing leaves the chosen name in static fields for other code
 * to read.
 */
using UnityEngine;
using Stores;
using System;
using UnityEngine.UI;

public class prevCreated : MonoBehaviour {



	public string levelName = string.Empty;
	public GameObject playBtn;

	public Image createlvlGui;
	public GameObject editlvl, published,sharebtn;
	public Text createdlvlcode;

	public Text totalPlays;
	public string NameStringUname="users";
	public static bool lvledit;

	void Awake()
	{


	}

	// Use this for initialization
	void Start () {
	
		// levelName has to be assigned before Start runs, or the code label shows an empty string.
		createdlvlcode.text=levelName;
	}

	void clickcontrol(Vector2 pos)
	{
		// A button reacts only when the tap falls inside its GUITexture screen rect and the button
		// is active in the hierarchy. Play and share also need edit mode off, and edit needs it
		// on.
		if ((playBtn.GetComponent<GUITexture>().GetScreenRect().Contains(pos))&& playBtn.activeInHierarchy &&!SlidercreatelvlControlHorizontal.createlvledit)
		{
			PlayLevel();

		}
		if ((editlvl.GetComponent<GUITexture>().GetScreenRect().Contains(pos))&& editlvl.activeInHierarchy&&SlidercreatelvlControlHorizontal.createlvledit)
		{
			EditLevel();
		}

		if ((sharebtn.GetComponent<GUITexture>().GetScreenRect().Contains(pos)) && sharebtn.activeInHierarchy&&!SlidercreatelvlControlHorizontal.createlvledit)
		{

			print ("alex sharing levelname="+levelName);

		}


	}

	public void EditLevel(){
		Menu.InCrateLvl=false;
		Menu.InDownloadLvl=false;
		// Both statics stay set after this entry's menu flags are cleared, so the chosen level can
		// be found from elsewhere.
		overwriteLevelName=levelName;
		lvledit=true;
	}


	public void PlayLevel(){
		print ("playlevel"+levelName);

		Menu.InCrateLvl=false;
		Menu.InDownloadLvl=false;


	}

	public void Share(){
		Debug.Log ("Share..levelName="+levelName);

		string msg="I have created my own level, play now. Level code: "+levelName+"";
	}




	public static string overwriteLevelName=string.Empty;





}
