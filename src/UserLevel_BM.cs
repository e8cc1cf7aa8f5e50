/*
 * Fills one row of a user-level list from an LVO: level code, author name and play count, plus a
 * tick when the level name appears in the saved played-levels string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLevel_BM  : MonoBehaviour {

	public Text Name;
	public Text Code;

	public Text totalPlays;
	public GameObject tick;

	string levelNameString=string.Empty;
	
	public void TimeMsg(LVO voo){
		Code.text = string.Empty+voo.levelname;
		levelNameString = voo.levelname;
		Name.text = voo.uname;
		totalPlays.text = "Plays   "+voo.played;

		if(PlayerPrefs.GetString("iplayedtheselevels",string.Empty).Contains(voo.levelname)){
			tick.SetActive(true);
		}
	}
}
