using UnityEngine;

/// <summary>
/// The old GUITexture menu: each Up shows its panel and each Down hides it.
/// </summary>
public class Menu_Vallavex : MonoBehaviour
{
	public static Menu_Vallavex mee;
	public static bool InMenuActive, InOptionsActive, canPlayChallenge = true;
	public GameObject menuPanel, levelSelectionPanel, optionsPanel, userlvlPanel, dailychallangePanel;

	void Awake()
	{
		mee = this;
	}

	public static void MenuUp()
	{
		InMenuActive = true;
		mee.menuPanel.SetActive(true);
	}

	public static void MenuDown()
	{
		InMenuActive = false;
		mee.menuPanel.SetActive(false);
	}

	public static void levelSelectionUp()
	{
		mee.levelSelectionPanel.SetActive(true);
	}

	public static void levelSelectionDown()
	{
		mee.levelSelectionPanel.SetActive(false);
	}

	public static void OptionsUp()
	{
		mee.optionsPanel.SetActive(true);
	}

	public static void userlvlUp()
	{
		mee.userlvlPanel.SetActive(true);
	}

	public void DailychallangeUp()
	{
		dailychallangePanel.SetActive(true);
	}

	public static void DailychallangeDown()
	{
		mee.dailychallangePanel.SetActive(false);
	}
}
