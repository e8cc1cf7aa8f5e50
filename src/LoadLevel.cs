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
		// Unlocked objects named "Level_N" take their level number from the part after the first
		// underscore. A name with no underscore throws here.
		if (base.gameObject.name.StartsWith("Level") && !isLocked)
		{
			string[] array = base.gameObject.name.Split('_');
			clevel = int.Parse(array[1]);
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
		// Lock state comes from the sibling order under the parent, not from clevel. So the
		// children must be sorted in level order.
		int num = base.transform.GetSiblingIndex() + 1;
		if (num <= PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]))
		{
			isLocked = false;
		}
		else
		{
			isLocked = true;
		}
		// Each level button must have children named "Text" and "Lock", or Find returns null and
		// this throws.
		LevelIcon = base.transform.Find("Text").gameObject;
		lock_obj = base.transform.Find("Lock").gameObject;
		if (!isLocked)
		{
			if (BS_Menu.isNextLevelClicked && clevel != 1 && clevel == PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) && PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) < 20)
			{
				LevelIcon.SetActive(value: true);
				lock_obj.SetActive(value: false);
			}
			else
			{
				LevelIcon.SetActive(value: true);
				lock_obj.SetActive(value: false);
			}
		}
		else
		{
			LevelIcon.SetActive(value: false);
			lock_obj.SetActive(value: true);
		}
	}

	private void OnMouseDown()
	{
		BS_Menu.directClick = true;
	}

	public void OnMouseUp()
	{
		// The 0.2 s delay lets the level selection close before the upgrade page opens. Locked or
		// non-level objects go to the purchase flow instead.
		if (base.gameObject.name.StartsWith("Level") && !isLocked)
		{
			Invoke("AfterMouseUp", 0.2f);
		}
		else if ((bool)AdManager.instance)
		{
			AdManager.instance.BuyItem(2, true, null);
		}
	}

	private void AfterMouseUp()
	{
		LevelSelection_BikeMaster.Instance.Close();
		BS_Menu.Obj.GoUpgradePage(clevel);
	}

	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps disabled or destroyed buttons
	/// from receiving lock refreshes.
	/// </summary>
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

	public void starSetupFun()
	{
		int childCount = base.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			char[] array = PlayerPrefs.GetString(StoreManager.LevelStarsData[SelectWorld_BM.selectedWorld - 1]).ToCharArray();
			if (clevel > BS_Menu.totallevels)
			{
				if (base.transform.GetChild(i).name == "Star1")
				{
					base.transform.GetChild(i).gameObject.SetActive(value: false);
				}
				else if (base.transform.GetChild(i).name == "Star2")
				{
					base.transform.GetChild(i).gameObject.SetActive(value: false);
				}
				else if (base.transform.GetChild(i).name == "Star3")
				{
					base.transform.GetChild(i).gameObject.SetActive(value: false);
				}
				else
				{
					return;
				}
			}
			else
			{
				int num = clevel - 1;
				string star = base.transform.GetChild(i).name;
				if (star.StartsWith("Star"))
				{
					base.transform.GetChild(i).gameObject.SetActive(star[star.Length - 1] <= array[num]);
				}
			}
		}
	}
}
