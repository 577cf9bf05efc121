/*
 * Drives the Garage scene through host scripts, each in its own host process, and checks printed
 * state for browsing, buying with coins or real money, upgrades, parts and the daily bonus. Yes
 * confirms whatever question the info window shows; the real-money test reruns its script
 * in-process after marking SDKManager as paid.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	const string Yes = "call InfoWindowsCtrl OnYes;";

	[Fact]
	public void OpensSavedBusPricesBarsItemsAndDailyClaim()
	{
		// The first show comes before the claim, so it lists DailyPanel; after OnGet and a reload
		// of Garage the panel stays closed and the coins include the claim.
		string o = G.Run("get Garage cars;get Garage carShows.0.activeSelf;get ImageSlot#1 currentImage.fillAmount;get ItemListCtrl#1 list.Count;show;call DailyBonusCtrl OnGet;scene Garage;get Garage daily.activeSelf;show");
		G.Has(o, "cars = [car1, car2, car3, car4, car5]", "carShows.0.activeSelf = True", "fillAmount = 0.5714286", "list.Count = 5",
			"BusName: Bus 1\n  BusPrice: 0\n  BusRealPrice: $0.99\n  UpgradePrice: 200", "shown: UpgradeButton, WheelBanner, DailyPanel\n",
			"daily.activeSelf = False", "coins: 1100");
	}

	[Fact]
	public void BrowsingHoldsAtEndsGreysArrowsClearsQuestion()
	{
		// From bus 0, one OnRight and four more would reach index 5, but browsing holds at 4, the
		// last of five buses, and greys the right arrow.
		string o = G.Run("call Garage OnLeft;get Garage nowCar;get Garage leftImage.color;call Garage BuyCar;call Garage OnRight;get InfoWindowsCtrl window.activeSelf;call Garage OnRight;call Garage OnRight;call Garage OnRight;call Garage OnRight;get Garage nowCar;get Garage rightButton.enabled;get Garage rightImage.color;get Garage leftButton.enabled;show");
		G.Has(o, "nowCar = 0", "leftImage.color = RGBA(0.500, 0.500, 0.500", "window.activeSelf = False", "nowCar = 4", "rightButton.enabled = False",
			"rightImage.color = RGBA(0.500, 0.500, 0.500", "leftButton.enabled = True", "BusName: Bus 5");
	}

	[Fact]
	public void BuyingBusTakesCoinsOrSendsToShop()
	{
		// Buying bus 2 leaves 200 coins, so buying bus 3 raises the cash question, whose Yes loads
		// Shop during the wait.
		string o = G.Run("call Garage OnRight;call Garage BuyCar;show;" + Yes + "show;get Garage cars.1.isunlcok;call Garage OnRight;call Garage BuyCar;" + Yes + "show;" + Yes + "wait 3");
		G.Has(o, "Message: Do you wanna buy this vehicle?", "coins: 200", "cars.1.isunlcok = True", "Message: Not enough cash! Do you want to buy some?", "[scene] Shop");
	}

	[Fact]
	public void UpgradeTakesCoinsAndHidesAtLevel5()
	{
		string up = "call Garage OnClickUpdate;" + Yes;
		// Each upgrade is a click plus Yes; one raises the bar from 0.5714286 to 0.62857145, and
		// five reach level 5 and spend every coin.
		string o = G.Run(up + "get ImageSlot#1 currentImage.fillAmount;" + up + up + up + up + "get Garage cars.0.nowLevel;show");
		G.Has(o, "fillAmount = 0.62857145", "nowLevel = 5", "coins: 0");
		Assert.DoesNotContain("UpgradeButton", o.Substring(o.LastIndexOf("shown:")));
	}

	[Fact]
	public void RealMoneyBuyUnpaidChangesNothingPaidUnlocks()
	{
		const string s = "call Garage OnRight;call Garage OnRealMoneyBuy;call Garage OnFullUpdate;scene Garage;call Garage OnRight;get Garage cars.1.isunlcok;get Garage cars.1.paint_list.4.isunlcok;get Garage cars.1.wheel_list.4.isunlcok;get Garage cars.1.nowLevel;call RemoveAdButton OnPointerUp;wait 3";
		string o = G.Run(s);
		G.Has(o, "[bill] car2_buy unpaid", "cars.1.isunlcok = False", "nowLevel = 0");
		// Saves are cleared so the in-process run starts fresh; the flags are set back in finally
		// because SDKManager state outlives the run in this process.
		PlayerPrefs.DeleteAll();
		SDKManager.Instance().paid = true;
		try
		{
			o = G.RunHere(s);
		}
		finally
		{
			SDKManager.Instance().paid = false;
			SDKManager.Instance().isAdmobInterstitialOpen = true;
		}
		G.Has(o, "cars.1.isunlcok = True", "paint_list.4.isunlcok = True", "wheel_list.4.isunlcok = True", "nowLevel = 5", "[analytics] RemoveAds");
		Assert.DoesNotContain("[scene] Shop", o);
	}

	[Fact]
	public void ItemsBuyApplyTabsAndSelect()
	{
		// The tyre bought on the default tab changes steering and top speed, and clicking the
		// owned Wheel1 swaps it back without a question; the board tab adds BoardBanner, which the
		// show after WheelClick no longer lists.
		string o = G.Run("call Garage OnClickUpdate;" + Yes + "call ItemBuyButton#2 OnClick;show;" + Yes + "get PartyBus wheel.mainTexture;get RCCCarControllerV2 steerAngle;get RCCCarControllerV2 maxspeed;call ItemBuyButton#1 OnClick;get PartyBus wheel.mainTexture;call Garage PaintClick;call ItemBuyButton#2 OnClick;" + Yes + "get Garage cars.0.nowpaint;call Garage BoardClick;call ItemBuyButton#1 OnClick;" + Yes + "call ItemListCtrl GetChildrenItemList;call ItemListCtrl FreshSelect car1_Borad1;get ItemBuyButton#1 selectedFrame.0.enabled;get ItemBuyButton#2 selectedFrame.0.enabled;show;call Garage WheelClick;show");
		G.Has(o, "Message: Do you wanna buy this tyre?", "mainTexture = Wheel2", "steerAngle = 34", "maxspeed = 44", "mainTexture = Wheel1",
			"nowpaint = car1_Paint2", "#1 selectedFrame.0.enabled = True", "#2 selectedFrame.0.enabled = False", "shown: UpgradeButton, BoardBanner",
			"coins: 300");
		Assert.DoesNotContain("BoardBanner", o.Substring(o.LastIndexOf("shown:")));
	}

	[Fact]
	public void PlaySavesBusBackOpensCoverShakeSettles()
	{
		string o = G.Run("call Garage OnRight;call Garage ShakeBoatUnlockButtons;get Garage motoCoinUnlock.transform.localScale;wait 1;get Garage motoCoinUnlock.transform.localScale;call Garage BuyCar;" + Yes + "call Garage Play;wait 3;scene Garage;show;call Garage OnBack;wait 3");
		// Of the two reads of the coin-unlock button's scale, at once and a second later, exactly
		// one may be (1, 1, 1).
		Assert.Equal(1, G.Count(o, "localScale = (1.0, 1.0, 1.0)"));
		G.Has(o, "[scene] LevelSelect", "BusName: Bus 2", "[scene] Cover");
	}

	[Fact]
	public void RemoveAdsOpensShopAndLogsEachPress()
	{
		string o = G.Run("call RemoveAdButton OnPointerUp;call RemoveAdButton OnPointerUp;wait 3");
		// Each press logs its own analytics event.
		Assert.Equal(2, G.Count(o, "[analytics] RemoveAds Garage"));
		Assert.Contains("[scene] Shop", o);
	}
}
