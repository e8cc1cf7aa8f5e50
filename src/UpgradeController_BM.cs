/*
 * Runs an upgrade shop screen with five categories (bike, jersey, helmet, pants, pack), each
 * holding ten items numbered 1 to 10. Picking an item, by button or by the next/previous arrows,
 * previews it on bikeUpgradeRef, then either shows its coin price if it is locked or copies it
 * into the static BikeUpgrade selection. Lock flags for the current category are loaded into the
 * static itemsLocksStatus whenever the category changes. A purchase clears one flag and writes the
 * array back. Awake fills priceDetailsList before any price is looked up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Advertisements;
using System;
public class UpgradeController_BM : MonoBehaviour
{


	public BikeUpgrade_Menu bikeUpgradeRef;
	public UpgradePage_BikeMaster upgradePageRef;
	public Button playButton;
	public Text itemPriceTxt;
	public GameObject coinImg;
	public Image[] specsArray;
	public Sprite[] specsSkins;
	public Text _NameTxt;
	public GameObject Upg_play;
	int currentCategoryIndex=0;
	/// <summary>
	/// The position of each name is the category index used by priceDetailsList,
	/// getCurrentCategoryKey and UpdateOrgBikeVals, so reordering this array changes all three
	/// mappings.
	/// </summary>
	string[] selections = { "Bike", "Jersey", "Helmet", "Pants", "Pack" };
	string currentSelection = "Bike";
	/// <summary>
	/// The 1-based number of the item last chosen. It is static, so isItemLocked and BuyItemYes act
	/// on whatever item was chosen most recently.
	/// </summary>
	public static int currentItemSelectedIndex;
	public static UpgradeController_BM obj = null;
[System.Serializable]
	public class TypeSkins
	{
		public Sprite[] skins;
	}

	public TypeSkins[] buttonSkins;

	/// <summary>
	/// One flag per item, where index i belongs to item i+1. A 1 means locked and a 0 means
	/// unlocked. It is static and is replaced on every category change.
	/// </summary>
	public static int[] itemsLocksStatus;

	/// <summary>
	/// These three arrays have eleven entries and are indexed by the 1-based item number directly,
	/// so entry 0 is never read for items 1 to 10.
	/// </summary>
	int[] values = {0, 3, 1, 2, 3, 3, 2, 3, 4, 4, 4};
	int[] values2 = { 3, 1, 2, 4, 3, 3, 3, 3, 3, 4, 4 };
	int[] values3 = { 1, 2, 4, 3, 2, 3, 4, 4, 4, 4 ,4};
	string[] names1 = { "Stingray VZR", "Hopper 500 XT", "LT Bumbleray", "Trailblazer II", "Thunderstorm", "Hazelslash", "Blazebird", "Tornado", "Lightning Bolter","Blizz Ride"};
	string[] names2 = { "name_1", "name_2", "name_3", "name_4", "name_5", "name_6", "name_7", "name_8", "name_9","Blizz Ride" };

	/// <summary>
	/// This array is public and serialized, so values set in the Inspector take the place of this
	/// initializer, unlike the private price arrays below.
	/// </summary>
	public int[] price1 = {0, 5000,10000,20000,30000,50000,75000,100000,125000,1500000 };
	int[] price2 = {0,200,400,600,700,800,900,900,1000,1000 };
	int[] price3 = {0,100,200,250,300,300,350,400,600,650};
	int[] price4 = {0,100,200,300,400,500,550,650,700,800 };
	int[] price5 = { 0, 5000, 10000, 20000, 30000, 50000, 75000, 100000, 125000, 1500000 };

	[System.Serializable]
	public class PricesDetals
	{
		public int[] price;
	}
	public PricesDetals[] priceDetailsList=new PricesDetals[5];

	public GameObject nxtBtn;
	public GameObject PrevBtn;

	/// <summary>
	/// The item shown through the arrows, kept within 1..10 by CheckPNBtnsStatus.
	/// </summary>
	int currentItem=1;
	/// <summary>
	/// Blocks further arrow presses for one second after each step.
	/// </summary>
	bool isReady = true;
	void Awake()
	{

		AddPricesInfo();
		obj = this;

	}
	// Use this for initialization
	void Start()
	{

		// Runs on the first launch only. It seeds the bikeVideo1..10 counts that isItemLocked
		// reads later.
		if (PlayerPrefs.GetInt("installed") == 0)
        {
			PlayerPrefs.SetInt("installed", 1);

			PlayerPrefs.SetInt("bikeVideo1", 0);
			PlayerPrefs.SetInt("bikeVideo2", 1);
			PlayerPrefs.SetInt("bikeVideo3", 1);
			PlayerPrefs.SetInt("bikeVideo4", 2);
			PlayerPrefs.SetInt("bikeVideo5", 2);
			PlayerPrefs.SetInt("bikeVideo6", 3);
			PlayerPrefs.SetInt("bikeVideo7", 3);
			PlayerPrefs.SetInt("bikeVideo8", 4);
			PlayerPrefs.SetInt("bikeVideo9", 5);
			PlayerPrefs.SetInt("bikeVideo10", 5);

		}

		// Invoke finds the method by its name, so renaming SetScrolValToStart would make this call
		// do nothing, without any compile error.
		Invoke("SetScrolValToStart", 0.5f);
		getLocksStatus();
		CheckPNBtnsStatus();
		itemPriceTxt.text = "Available";

	}

	private void OnEnable()
    {
		// A coroutine stops when its object is disabled, which could leave isReady false.
		// Resetting it here makes the arrows work again after the screen is re-enabled.
		isReady = true;
	}

	public void UpgradePlaybtn()
	{
		UpgradePage_BikeMaster.instance.GotoLevel(this.gameObject);
		UpgradePage_BikeMaster.instance.GotoLvlFromWC();
	}

	/// <summary>
	/// If the name matches no entry in selections, currentCategoryIndex keeps its old value, while
	/// currentSelection still changes.
	/// </summary>
	public void SelectCategory(string name)
	{
		currentSelection = name;
		for (int i = 0; i < selections.Length; i++)
		{
			if (selections[i] == currentSelection)
			{
				currentCategoryIndex = i;
			}
		}

		UpgradePage_BikeMaster.instance.moveCamTo(currentCategoryIndex);
		Debug.Log("currentSelection" + currentSelection);
		// Each category keeps its own lock array, so the flags must be reloaded before any price
		// check.
		getLocksStatus();
	}



	/// <summary>
	/// numb is the 1-based item number. The Pack category sets all four parts to the same number
	/// and shows the bike specs for it.
	/// </summary>
	public void chooseItem(int numb)
	{

		if (UpgradePage_BikeMaster.instance)
		{
			UpgradePage_BikeMaster.instance.SetBikesRotation();
		}
		Debug.Log(" choosen Itme " + numb + " currentSelection " + currentSelection);
		currentItemSelectedIndex = numb;

		if (currentSelection == selections[0])
		{
			bikeUpgradeRef.current_bikeMenu = numb;
			UpdateSpecs(numb, 1);
		}
		else if (currentSelection == selections[1])
		{
			bikeUpgradeRef.current_jacketMenu = numb;
		}
		else if (currentSelection == selections[2])
		{
			bikeUpgradeRef.current_helmetMenu = numb;
		}
		else if (currentSelection == selections[3])
		{
			bikeUpgradeRef.current_pantMenu = numb;
		}
		else if (currentSelection == selections[4])
		{
			bikeUpgradeRef.current_bikeMenu = numb;
			bikeUpgradeRef.current_helmetMenu = numb;
			bikeUpgradeRef.current_jacketMenu = numb;
			bikeUpgradeRef.current_pantMenu = numb;
			UpdateSpecs(numb, 2);
		}

		bikeUpgradeRef.UpdateBike();
		Debug.Log(" clicked on item" + numb);
		checkLokStatsAndShowPrices(numb);
			
	}

	/// <summary>
	/// Item 1 is always free. For any other item, a lock flag of 1 shows its price for the current
	/// category: for example, bike item 3 shows price1[2], which is 10000. A flag of 0 hides the
	/// price and commits the selection.
	/// </summary>
	void checkLokStatsAndShowPrices(int index)
    {
        if (index == 1)
        {
			Upg_play.SetActive(true);
			itemPriceTxt.text = "Available";
			coinImg.SetActive(false);
			UpdateOrgBikeVals();
		}
		else
        {
            foreach (var item in itemsLocksStatus)
            {
            }
			if (itemsLocksStatus[index-1] == 1)
			{
				Upg_play.SetActive(false);
				itemPriceTxt.text = priceDetailsList[currentCategoryIndex].price[index-1].ToString();
				coinImg.SetActive(true);
			}
			else
			{
				Upg_play.SetActive(true);
				itemPriceTxt.text = "Available";
				coinImg.SetActive(false);
				UpdateOrgBikeVals();
			}
		}
	}

	/// <summary>
	/// Copies the previewed menu values into the static BikeUpgrade fields. This only happens for
	/// an unlocked item, so a locked item is previewed but never selected.
	/// </summary>
	private void UpdateOrgBikeVals()
    {

        Debug.Log("  currentCategoryIndex in UpdateOrg BikeVals"+ currentCategoryIndex);
        if (currentCategoryIndex == 0)
        {
			BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
		}
		else if (currentCategoryIndex == 1)
		{
			BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
		}
		else if (currentCategoryIndex == 2)
		{
			BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
		}
		else if (currentCategoryIndex == 3)
		{
			BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
		}
		else if (currentCategoryIndex == 4)
		{
			BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
			BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
			BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
			BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
		}

	}

	/// <summary>
	/// Returns false for items 0 and 1 and for unlocked items. For a locked item it attempts a
	/// purchase and returns true, whatever the bikeVideo count is, even when the purchase succeeds.
	/// </summary>
	public bool isItemLocked()
    {
		Debug.Log("currentItemSelectedIndex:="+ currentItemSelectedIndex);
		bool retVal = true;
		if (currentItemSelectedIndex==0 ||currentItemSelectedIndex == 1 || itemsLocksStatus[currentItemSelectedIndex - 1] == 0)
		{
			retVal = false;
		}
		else if (!(PlayerPrefs.GetInt("bikeVideo" + currentItemSelectedIndex) > 0))
		{
			Debug.Log("tryyyy");
			BuyItemYes();
		}
		else
		{
			retVal = true;
			BuyItemYes();
		}

		return retVal;

	}

	/// <summary>
	/// For example, if bike item 3 costs 10000 and the player has 12000 coins, 10000 is deducted,
	/// leaving 2000. Then itemsLocksStatus[2] becomes 0, the array is saved under the bike key and
	/// the item is committed. With fewer coins, AdManager's BuyItem is called instead.
	/// </summary>
	public void BuyItemYes()
	{
		if (priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex-1] <= StoreManager.GetCoins())
		{
			StoreManager.DeductCoins(priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex-1]);
			int[] currentcatValues = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 1, 10);
			Debug.Log(StoreManager.GetCoins().ToString() + "==========TotalCoins");
			Debug.Log("getCurrentCategoryKey" + getCurrentCategoryKey() + " total " +
				itemsLocksStatus.Length);
			Debug.Log("  bef Val" + itemsLocksStatus[currentItemSelectedIndex - 1]);
			itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
			PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);
			Debug.Log("  aft Val" + itemsLocksStatus[currentItemSelectedIndex - 1]);
			checkLokStatsAndShowPrices(currentItemSelectedIndex);
		}
		else
		{
			Debug.Log(priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1] + "===kkk_noMoney=="+ StoreManager.GetCoins());
			if (AdManager.instance)
			{
				AdManager.instance.BuyItem(1, true, null);
			}

		}
	}

	public void UnlockAllbikes()
    {
    }

	void getLocksStatus()
    {
		itemsLocksStatus = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 	1, 10);


	}

	/// <summary>
	/// Returns an empty string for any index outside 0..4.
	/// </summary>
	string getCurrentCategoryKey()
    {
		string currentKey = string.Empty;
		if (currentCategoryIndex==0)
        {
			currentKey = PlayerPrefManager.bikesUnlocked;
		}
		else if (currentCategoryIndex == 1)
		{
			currentKey = PlayerPrefManager.shirtsUnlocked;
		}
		else if (currentCategoryIndex == 2)
		{
			currentKey = PlayerPrefManager.helmetsUnlocked;
		}
		else if (currentCategoryIndex == 3)
		{
			currentKey = PlayerPrefManager.pantsUnlocked;
		}
		else if (currentCategoryIndex == 4)
		{
			currentKey = PlayerPrefManager.totalPacksUnlocked;
		}
		return currentKey;


	}

	/// <summary>
	/// For example, numm 2 selects specsSkins[3], specsSkins[1] and specsSkins[4], and the name
	/// names1[1]. Both branches set the same name, so type only changes the log message.
	/// </summary>
	void UpdateSpecs(int numm,int type)
	{
		specsArray[0].overrideSprite = specsSkins[values[numm]];
		specsArray[1].overrideSprite = specsSkins[values2[numm]];
		specsArray[2].overrideSprite = specsSkins[values3[numm]];
		if (type == 1)
		{
			_NameTxt.text = names1[numm - 1];
			print("NameTxt.text is changing 1");
		}
		else
		{
			_NameTxt.text = names1[numm - 1];
			print("NameTxt.text is changing 2");
		}
	}


	/// <summary>
	/// The categories are filled in the order of selections. Each one gets a fresh ten-slot array,
	/// so a source array longer than ten would overflow it. This expects priceDetailsList to hold
	/// five non-null entries.
	/// </summary>
	void AddPricesInfo()
    {
		int category = 0;
		priceDetailsList[category].price=new int[10];
		for (int i = 0; i < price1.Length; i++)
		{
			
			priceDetailsList[category].price[i] = price1[i];
		
		}
		category++;

		 priceDetailsList[category].price = new int[10];
		for (int i = 0; i < price2.Length; i++)
		{
			
			priceDetailsList[category].price[i] = price2[i];
			
		}
		category++;
		priceDetailsList[category].price = new int[10];
		for (int i = 0; i < price3.Length; i++)
		{
			
			priceDetailsList[category].price[i] = price3[i];
		
		}
		category++;
		priceDetailsList[category].price = new int[10];
		for (int i = 0; i < price4.Length; i++)
		{
			
			priceDetailsList[category].price[i] = price4[i];
		
		}
		category++;
		priceDetailsList[category].price = new int[10];
		for (int i = 0; i < price5.Length; i++)
		{
			
			priceDetailsList[category].price[i] = price5[i];

		}


	}


	public void NextItem()
    {
		StartCoroutine(_NextItem());
	}

	public void PrevItem()
    {
		StartCoroutine(_PrevItem());
	}

	IEnumerator _NextItem()
    {
		if (!isReady)
			yield break;
		// The value can reach 11 here for a moment, and chooseItem receives it before
		// CheckPNBtnsStatus clamps it.
		currentItem++;

		isReady = false;
		upgradePageRef.AnimateBikeObject();
		// currentItem is passed here before it is clamped. Only the hidden arrows keep it inside
		// 1..10.
		chooseItem(currentItem);
		CheckPNBtnsStatus();
		yield return new WaitForSeconds(1f);
		isReady = true;

	}

	IEnumerator _PrevItem()
	{
		if (!isReady)
			yield break;
		// The value can drop to 0 here, and chooseItem receives it before it is clamped back to 1.
		currentItem--;
		isReady = false;
		upgradePageRef.AnimateBikeObject();
		chooseItem(currentItem);
		CheckPNBtnsStatus();
		yield return new WaitForSeconds(1f);
		isReady = true;

	}

	void CheckPNBtnsStatus()
    {
		// Clamping here is the only thing that brings currentItem back into range after a step
		// past either end.
		currentItem = Mathf.Clamp(currentItem, 1, 10);
		nxtBtn.SetActive(true);
		PrevBtn.SetActive(true);
		// Next is hidden at the last item, 10.
		if (currentItem>=10)
        {
			nxtBtn.SetActive(false);
		}

		if (currentItem <= 1)
		{
			PrevBtn.SetActive(false);
		}

	}



}
