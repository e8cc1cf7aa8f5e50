using UnityEngine;

/// <summary>
/// The level-selection buttons: numbers them 1..n and locks those above the levels unlocked in the
/// chosen world (the keys GameController.UnlockNextLevel writes).
/// </summary>
public class CreateLevelButtons_BM : MonoBehaviour
{
	public static int totalLevelsInGame = BS_Menu.totallevels, totalLevelsInGameW1 = BS_Menu.totallevels, totalLevelsInGameW2 = BS_Menu.totallevels;
	public Sprite[] _sprits;
	public LevelSObject[] lvlButtons;

	void Start()
	{
		int unlocked = PlayerPrefManager.getIntVal(SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : PlayerPrefManager.levelsUnlocked);
		for (int i = 0; i < lvlButtons.Length; i++)
		{
			lvlButtons[i].lvlNumber.text = (i + 1).ToString();
			lvlButtons[i].isLock = i < unlocked ? 0 : 1;
			lvlButtons[i].UpdateSprite();
		}
	}
}
