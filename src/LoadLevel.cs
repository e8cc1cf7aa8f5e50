/*
 * A level button on the level page. It takes its level number from a name like Level_N, and shows
 * or hides its lock and star children from the selected world's saved progress. On release it
 * opens the upgrade page for that level, or asks AdManager to buy item 2 when it is locked or not
 * a level.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
	public bool isLocked;

	public int clevel;



	public static LoadLevel mee;

	public static int lvlnum;

	[HideInInspector]

	public int StarCount;

	public GameObject LevelIcon;

	public GameObject lock_obj;

	private void Awake()
	{
		mee = this;
	}

	private void Start()
	{
		if (gameObject.name.StartsWith("Level") && !isLocked)
		{
			// "Level_7" gives 7; locked buttons keep the clevel set in the inspector.
			clevel = int.Parse(gameObject.name.Split('_')[1]);
		}
		starSetupFun();
	}

	public void CheckLocks()
	{
		starSetupFun();
		if (clevel == 1)
		{
			isLocked = false;
		}
		// Locking goes by position among siblings: the fifth child is unlocked once the world's
		// saved count is at least 5.
		if (transform.GetSiblingIndex() + 1 <= PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]))
		{
			isLocked = false;
		}
		else
		{
			isLocked = true;
		}
		// Expects children named Text and Lock.
		LevelIcon = transform.Find("Text").gameObject;
		lock_obj = transform.Find("Lock").gameObject;
		if (!isLocked)
		{
			if (BS_Menu.isNextLevelClicked && clevel != 1 && clevel == PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) && PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) < BS_Menu.totallevels)
			{
				LevelIcon.SetActive(true);
				lock_obj.SetActive(false);
			}
			else
			{
				LevelIcon.SetActive(true);
				lock_obj.SetActive(false);
			}
		}
		else
		{
			LevelIcon.SetActive(false);
			lock_obj.SetActive(true);
		}
	}

	private void OnMouseDown()
	{
		// BS_Menu.Update sets this back to false if the press turns into a drag.
		BS_Menu.directClick = true;
	}

	public void OnMouseUp()
	{
		if (gameObject.name.StartsWith("Level") && !isLocked)
		{
			// The page switch waits 0.2 seconds after release.
			Invoke("AfterMouseUp", 0.2f);
		}
		else if (AdManager.instance)
		{
			AdManager.instance.BuyItem(2, true, null);
		}
	}

	private void AfterMouseUp()
	{
		LevelSelection_BikeMaster.Instance.Close();
		BS_Menu.Obj.GoUpgradePage(clevel);
	}

	private void OnEnable()
	{
		BS_Menu.lvlUnlockSetupEvent += lvlsUnlockSetupEventHandler;
	}

	private void OnDisable()
	{
		BS_Menu.lvlUnlockSetupEvent -= lvlsUnlockSetupEventHandler;
	}

	public void lvlsUnlockSetupEventHandler()
	{
		CheckLocks();
		starSetupFun();
	}

	/// <summary>
	/// Shows a child named Star1, Star2 or Star3 when its last digit is at most the saved digit for
	/// this level, so a saved '2' shows Star1 and Star2 and a '0' hides all three.
	/// </summary>
	public void starSetupFun()
	{
		int childCount = transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			char[] stars = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();
			// Past totallevels the star children are hidden, and the loop stops at the first child
			// not named Star1 to Star3.
			if (clevel > BS_Menu.totallevels)
			{
				if (transform.GetChild(i).name == "Star1")
				{
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if (transform.GetChild(i).name == "Star2")
				{
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if (transform.GetChild(i).name == "Star3")
				{
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else
				{
					return;
				}
			}
			else
			{
				string star = transform.GetChild(i).name;
				if (star.StartsWith("Star"))
				{
					transform.GetChild(i).gameObject.SetActive(star[star.Length - 1] <= stars[clevel - 1]);
				}
			}
		}
	}
}
