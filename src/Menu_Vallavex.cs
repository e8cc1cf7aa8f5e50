using UnityEngine;

/// <summary>
/// The old GUITexture menu: each Up moves its panel onto the screen and each Down moves it off,
/// so the buttons inside stay in the scene for MenuBtns to find. The menu is up at start.
/// </summary>
public class Menu_Vallavex : MonoBehaviour
{
	public static Menu_Vallavex mee;
	public static bool InMenuActive, InOptionsActive, canPlayChallenge = true;
	public GameObject menuPanel, levelSelectionPanel, optionsPanel, userlvlPanel, dailychallangePanel;

	// In viewport units, as GUITextures are placed: a panel this far right is off the screen.
	const float offScreenX = 2f;

	void Awake()
	{
		mee = this;
		MenuUp();
	}

	static void Move(GameObject panel, float x)
	{
		Vector3 at = panel.transform.localPosition;
		panel.transform.localPosition = new Vector3(x, at.y, at.z);
	}

	public static void MenuUp()
	{
		InMenuActive = true;
		Move(mee.menuPanel, 0);
	}

	public static void MenuDown()
	{
		InMenuActive = false;
		Move(mee.menuPanel, offScreenX);
	}

	public static void levelSelectionUp()
	{
		Move(mee.levelSelectionPanel, 0);
	}

	public static void levelSelectionDown()
	{
		Move(mee.levelSelectionPanel, offScreenX);
	}

	public static void OptionsUp()
	{
		Move(mee.optionsPanel, 0);
	}

	public static void userlvlUp()
	{
		Move(mee.userlvlPanel, 0);
	}

	public void DailychallangeUp()
	{
		Move(dailychallangePanel, 0);
	}

	public static void DailychallangeDown()
	{
		Move(mee.dailychallangePanel, offScreenX);
	}
}
