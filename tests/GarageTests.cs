/*
 * Opens the garage from the main menu and steps through bikes and rider gear with the arrows and
 * the controller's calls, checking names, prices, worn textures and the unlock arrays saved in the
 * prefs. OpenGarage adds the coins before the menu opens, and Step waits a second after each tap
 * so the change has finished. The last test sets the gear statics before a level starts and checks
 * that the rider wears them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	static UpgradeController_BM OpenGarage(int coins = 0)
	{
		StoreManager.AddCoins(coins);
		OpenMainMenu();
		BS_Menu.Obj.GoUpgradePage(1);
		Host.Run(0.5f);
		return UpgradeController_BM.obj;
	}

	static void Step(string arrow)
	{
		TapOn(arrow);
		Host.Run(1f);
	}

	static Texture Worn(string part) => Obj("GarageBike").transform.Find("Rider").Find(part).GetComponent<Renderer>().material.mainTexture;

	[Fact]
	public void ArrowsStepThroughTenBikesShowingNamesSpecsAndPrices()
	{
		OpenGarage();
		Assert.Equal("Available", TextOf("PriceText"));
		Assert.Null(Obj("Prev_Bike"));
		Step("Next_Bike");
		Assert.Equal("Hopper 500 XT", TextOf("NameText"));
		Assert.Equal("helmet_1", Worn("anim_helmet").name);
		Assert.Equal("5000", TextOf("PriceText"));
		Assert.True(Obj("CoinImage").activeSelf);
		// Bike 2's three spec images must use skins 1, 2 and 4 of specsSkins.
		Assert.Equal(new[] { 1, 2, 4 }, System.Array.ConvertAll(UpgradeController_BM.obj.specsArray, i => System.Array.IndexOf(UpgradeController_BM.obj.specsSkins, i.overrideSprite)));
		// Eight more steps reach bike 10, the last one, where Next_Bike is hidden.
		for (int item = 3; item <= 10; item++) Step("Next_Bike");
		Assert.Equal("Blizz Ride", TextOf("NameText"));
		Assert.Equal("1500000", TextOf("PriceText"));
		Assert.Null(Obj("Next_Bike"));
		Assert.True(Obj("Bike_10").activeSelf);
		for (int item = 9; item >= 1; item--) Step("Prev_Bike");
		Assert.Equal("Available", TextOf("PriceText"));
		Assert.Null(Obj("Prev_Bike"));
		Assert.NotNull(Obj("Next_Bike"));
	}

	[Fact]
	public void BuyingNeedsEnoughCoinsAndSavesTheUnlock()
	{
		OpenGarage(6000);
		Step("Next_Bike");
		// Buying bike 2 with 6000 coins leaves 1000. Its unlock entry turns from 1 to 0, so 0
		// marks a bike as owned, and it becomes the current bike.
		UpgradePage_BikeMaster.instance.GotoLevel();
		Assert.Equal(1000, StoreManager.GetCoins());
		Assert.Equal("Available", TextOf("PriceText"));
		Assert.Equal(0, PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10)[1]);
		Assert.Equal(2, BikeUpgrade.current_bike);

		Step("Next_Bike");
		// Bike 3 costs 10000, more than the 1000 left, so the buy only logs "not bought" and
		// changes nothing.
		Assert.Contains("not bought", Logged(() => UpgradePage_BikeMaster.instance.GotoLevel()));
		Assert.Equal(1000, StoreManager.GetCoins());
		Assert.Equal("10000", TextOf("PriceText"));
		Assert.Equal(1, PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10)[2]);

		Step("Prev_Bike");
		// Back on the owned bike 2, play loads the game scene at level index 0.
		UpgradeController_BM.obj.UpgradePlaybtn();
		RunUntilScene("InGameNew");
		Assert.Equal(0, LevelsManager.levelToLoad);
	}

	[Fact]
	public void EachCategoryHasItsOwnPricesLocksAndPreviewAndItemOneIsFree()
	{
		// Item n reads flag n - 1. Item 3 reads a 0 and shows Available; item 4 reads a 1 and
		// shows its price of 250. Item 1 shows Available even though its flag is 1.
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.helmetsUnlocked, new[] { 1, 1, 0, 1, 1, 1, 1, 1, 1, 1 });
		var garage = OpenGarage();
		garage.SelectCategory("Helmet");
		garage.chooseItem(3);
		Assert.Equal("Available", TextOf("PriceText"));
		Assert.Equal(3, BikeUpgrade.current_helmet);
		garage.chooseItem(4);
		Assert.Equal("250", TextOf("PriceText"));
		garage.chooseItem(1);
		Assert.Equal("Available", TextOf("PriceText"));

		// Jersey and pants items are put on the garage rider as soon as they are chosen.
		garage.SelectCategory("Jersey");
		garage.chooseItem(5);
		Assert.Equal("700", TextOf("PriceText"));
		Assert.Equal("jacket_5", Worn("anim_jacket").name);
		garage.SelectCategory("Pants");
		garage.chooseItem(6);
		Assert.Equal("500", TextOf("PriceText"));
		Assert.Equal("pant_6", Worn("ragdoll_pant").name);
	}

	[Fact]
	public void TheChosenGearIsWornInTheGame()
	{
		// These statics are set before the level scene loads, as the garage leaves them.
		BikeUpgrade.current_bike = 3;
		BikeUpgrade.current_helmet = 2;
		BikeUpgrade.current_jacket = 4;
		BikeUpgrade.current_pant = 5;
		StartLevel(1);
		Assert.True(Obj("Bike_3").activeSelf);
		Assert.Null(Obj("Bike_1"));
		Transform rider = Obj("Rider").transform;
		Assert.Equal("helmet_2", rider.Find("anim_helmet").GetComponent<Renderer>().material.mainTexture.name);
		// The ragdoll helmet must match the animated one.
		Assert.Equal("helmet_2", rider.Find("ragdoll_helmet").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("jacket_4", rider.Find("anim_jacket").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("pant_5", rider.Find("anim_pant").GetComponent<Renderer>().material.mainTexture.name);
	}
}
