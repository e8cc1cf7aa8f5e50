/*
 * Turns left mouse presses into menu navigation. Each click is hit-tested against named GUITexture
 * buttons, which are looked up by name on every click. A hit calls static Menu_Vallavex methods to
 * hide one panel and show another. The checks are separate ifs, so overlapping buttons can all
 * fire on one click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBtns : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Menu.Isdialymode)
        {
         
        }
		
	}
        
	// Update is called once per frame
	void Update () {
        // Only the frame the button goes down counts, so holding it does not repeat a click.
        if (Input.GetMouseButtonDown(0))
        {
            BtnClicks(Input.mousePosition);
        }
	
	}

    void BtnClicks(Vector2 position)
    {
        // The four main-menu buttons respond only while the menu is active; the popup buttons
        // below are tested on every click.
        if (Menu_Vallavex.InMenuActive)
        {


            if (GameObject.Find("OptionBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {

                Menu_Vallavex.InOptionsActive = true;

                Menu_Vallavex.MenuDown();

                Menu_Vallavex.OptionsUp();

            }

            if (GameObject.Find("PlaylvlBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {
                Menu_Vallavex.MenuDown();

                Menu_Vallavex.levelSelectionUp();
            }

            if (GameObject.Find("UserlvlBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {
                Menu_Vallavex.userlvlUp();
                Menu_Vallavex.MenuDown();
            }
           

            if (GameObject.Find("DialyChallengeBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position))
            {

                // While canPlayChallenge is false, a click here only logs a message and the menu
                // stays up.
                if (Menu_Vallavex.canPlayChallenge)
                {
                    Menu_Vallavex.mee.DailychallangeUp();
                    Menu_Vallavex.MenuDown();


                }
                else
                {
                    print("can't play Challange");
                }
            }
        }

        if (GameObject.Find("dailypopupclose").GetComponent<GUITexture>().GetScreenRect().Contains(position))
        {
            Menu_Vallavex.DailychallangeDown();
            Menu_Vallavex.MenuUp();
        }

        if (GameObject.Find("DialychallengePlaylvlBtn").GetComponent<GUITexture>().GetScreenRect().Contains(position))
        {
            print(" daily mode 1??");
            // This only sets the flag; nothing here loads a level.
            Menu.Isdialymode = true;
        }
    }
}
