// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Text.RegularExpressions;
using Unibill;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {

	const string Bottom = "UI Root/Panel Popup Items/Popup bottom decoration/";

	[Fact]
	public void ARobberPaysTwiceReputationAndWholeStarsUpToFiveAGuestItsReputationAndDoubleCoinsDoublesBoth() {
		Returning();
		GameManager game = GameManager.Instance;
		game.stars = 4.6f;
		Assert.Equal(14, game.CatchRight(3));
		Assert.Equal(210, game.Score);
		game.stars = 7.9f;
		Assert.Equal(12, game.CatchRight(1));
		Assert.Equal(11, game.HotelGuestSaved(1));
		Assert.Equal(315, game.Score);
		game.stars = -1;
		Assert.Equal(4, game.CatchRight(2));
		game.DoubleCoins();
		Launch();
		GameManager.Instance.stars = 4.6f;
		Assert.Equal(28, GameManager.Instance.CatchRight(3));
		Assert.Equal(20, GameManager.Instance.HotelGuestSaved(2));
	}

	[Fact]
	public void AnItemCostsAFifthOfItsCatalogPriceAndItsLuxuryFollowsTheTierAndType() {
		PlayerPrefs.SetInt("bottom_decoration2", 3);
		Launch();
		Func<string, Item> item = StoreManager.Instance.GetItem;
		Assert.Equal(80, item("bottom_decoration1").price);
		Assert.Equal(0.1f, item("bottom_decoration1").luxury);
		Assert.Equal(0.105f, item("bottom_decoration3").luxury, 4);
		Assert.Equal(0.3f, item("top_decoration3").luxury, 4);
		Assert.Equal(0.21f, item("middle_decoration33").luxury, 4);
		Assert.Equal(0.42f, item("wallpaper_decoration4").luxury, 4);
		Assert.Equal(3, item("bottom_decoration2").qty);
	}

	[Fact]
	public void ATappedHotelGuestCostsALifeAndTheRunEndsOnceAtNoLivesLeft() {
		Returning();
		Do("seed 2", "press StartGame");
		Match guest = null;
		for (int i = 0; i < 50 && !(guest = Regex.Match(Show("Hotel"), @"(Hotel/\S+/Guest): (Lady|Tourist|Businessman|Star)_Front")).Success; i++) {
			Do("wait 0.2");
		}
		GameManager.Instance.Money = 5;
		Do("tap " + guest.Groups[1].Value, "wait 3");
		GameManager.Instance.RobberEscaped();
		Do("wait 3");
		Assert.Equal(0, GameManager.Instance.Lives);
		Assert.Equal("0", GuiManager.Instance.labelLives.text);
		Assert.Contains("Label Reason: " + Text("CatchWrong"), Show("UI Root/Menu - End Game"));
		Assert.Equal(5, Coins());
	}

	[Fact]
	public void AnUpgradesLevelIsAppliedKeptAcrossLaunchesAndShownByItsSliderAndDescription() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 5000);
		PlayerPrefs.SetInt("UpgradeLevelQtyLives", 4);
		Launch();
		Do("press StoreMenu", "press UpgradesMenu", "wait 0.1", "press ButtonUpgrade UI Root/Menu - Upgrades/Panel/SpeedGuards", "press ButtonPopupYes");
		Assert.Equal(0.25f, GameManager.Instance.speedGuards, 4);
		Launch();
		Assert.Equal(0.25f, GameManager.Instance.speedGuards, 4);
		Do("press StoreMenu", "press UpgradesMenu", "wait 0.1");
		string speed = Show("UI Root/Menu - Upgrades/Panel/SpeedGuards");
		Assert.Contains("Label Description: " + Text("SpeedGuardsDescription1"), speed);
		Assert.Contains("Foreground: bar (25%)", speed);
		Assert.Contains("Price/Label: 3000", speed);
		Assert.DoesNotContain("Price", Show("UI Root/Menu - Upgrades/Panel/QtyLives"));
	}

	[Fact]
	public void TheFreeSpinComesBack22HoursAfterTheLastOneAndAPaidSpinNeeds700Coins() {
		Launch();
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		PlayerPrefs.SetString("DateRoullete", DateTime.Now.AddHours(-21).ToString());
		Launch();
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		Do("press ButtonRoullete");
		Assert.DoesNotContain("Free Spin", Show("UI Root/Menu - Roullete"));
		Do("press ButtonSpinRoulettePaid");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		PlayerPrefs.SetString("DateRoullete", DateTime.Now.AddHours(-23).ToString());
		Launch();
		Assert.Contains("Free Spin", Show("UI Root/Menu - Roullete"));
	}

	[Fact]
	public void TheStarsFollowAPreviewGoBackOnCancelAndKeepAnEquippedOrUnequippedItem() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 5000);
		Launch();
		float start = GameManager.Instance.stars;
		float sofa = StoreManager.Instance.GetItem("bottom_decoration4").luxury;
		float plant = StoreManager.Instance.GetItem("bottom_decoration1").luxury;
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration2", "press ButtonItem " + Bottom + "004");
		Assert.Equal(start - plant + sofa, GameManager.Instance.stars, 4);
		Do("press CancelItem");
		Assert.Equal(start, GameManager.Instance.stars, 4);
		Do("press ClosePopupDecoration", "tap Hotel/Floor1/BottomDecoration2", "press ButtonItem " + Bottom + "004", "press ConfirmItem", "press ButtonPopupYes");
		Assert.Equal(start - plant + sofa, GameManager.Instance.stars, 4);
		Do("tap Hotel/Floor1/BottomDecoration2");
		Assert.Contains("001/Qty/Label: x1", Show(Bottom + "001"));
		Do("press ButtonItem " + Bottom + "004");
		Assert.Equal(start - plant, GameManager.Instance.stars, 4);
		Launch();
		Assert.Equal(start - plant, GameManager.Instance.stars, 4);
		Assert.DoesNotContain("BottomDecoration2/Sprite", Show("Hotel/Floor1"));
	}

	[Fact]
	public void TheBackKeyPausesAndResumesARunAndStepsBackThroughOptionsRouletteAndDecorations() {
		Returning();
		Do("press StartGame", "back");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Pause"));
		Assert.Equal(1f, Time.timeScale);
		Do("press QuitPlay", "press ButtonOptions", "press ButtonCredits", "back");
		Assert.Equal("", Show("UI Root/Menu - Credits"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Options"));
		Do("press ButtonRoullete", "back");
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		Do("press StoreMenu", "press DecorationsMenu", "back", "tap Hotel/Floor2/WallpaperDecoration", "press ButtonCategoryItem UI Root/Panel Popup Items/Popup wallpaper decoration/002");
		Do("press ButtonItem UI Root/Panel Popup Items/POPUPwall_2/003", "back");
		Assert.Contains("POPUPwall_2/003", Show("UI Root/Panel Popup Items"));
		Assert.Contains("WallpaperDecoration/Sprite: wall_1", Show("Hotel/Floor2"));
		Do("back");
		Assert.Contains("Popup wallpaper decoration/002", Show("UI Root/Panel Popup Items"));
		Do("back");
		Assert.Equal("", Show("UI Root/Panel Popup Items"));
		Do("back", "back");
		Assert.Contains("Button Play", Show("UI Root/Menu - Main"));
	}

	[Fact]
	public void APaidPurchaseCreditsItsCoinsAndDoubleCoinsIsBoughtOnlyOnce() {
		Returning();
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1");
		Unibiller.PayNextPurchase();
		Do("press ButtonCoins UI Root/Menu - Coins/Panel/Chest2");
		Assert.Contains(string.Format(Text("PurchaseSuccessfulCoins"), "20,000"), Show("UI Root/Popup"));
		Assert.Equal(20000, Coins());
		Unibiller.PayNextPurchase();
		Do("press ButtonPopupOk", "press ButtonCoins UI Root/Menu - Coins/Panel/Chest7");
		GameManager.Instance.stars = 0;
		Assert.Equal(4, GameManager.Instance.CatchRight(1));
		Do("press ButtonPopupOk", "press ButtonCoins UI Root/Menu - Coins/Panel/Chest7");
		Assert.Contains(Text("ItemAlreadyPurchased"), Show("UI Root/Popup"));
	}

	[Fact]
	public void TheSumMoneyLabelCounts40AFrameIntoTheTotal() {
		Returning();
		Do("press StartGame");
		GameManager.Instance.CatchWrong();
		Do("wait 2.2");
		UILabel label = GuiManager.Instance.animateSumMoney.GetComponent<UILabel>();
		GuiManager.Instance.animateSumMoney.Animate(500, 100);
		string[] shown = new string[4];
		for (int i = 0; i < 4; i++) {
			Do("wait 0.03");
			shown[i] = label.text;
		}
		Assert.Equal(new[] { "Dinheiro: 540 + 60", "Dinheiro: 580 + 20", "Dinheiro: 600 + 0", "Dinheiro: 600" }, shown);
	}

	[Fact]
	public void TappingAHotelGuestOfABonusRoundEndsItAndItsGuestsLeave() {
		Returning();
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 2", "press StartGame");
		PlayUntil(() => GuiManager.Instance.spriteBonusRound.activeSelf);
		Do("wait 6");
		Match guest = Regex.Match(Show(""), @"(Wave\(Clone\)(\[\d\])?/Guest Wave\(Clone\)(\[\d\])?): (Lady|Tourist|Businessman|Star)_Walk");
		Do("tap " + guest.Groups[1].Value);
		Assert.False(GuiManager.Instance.spriteBonusRound.activeSelf);
		Assert.Contains(guest.Groups[4].Value + "_Caught", Show(guest.Groups[1].Value));
		Do("wait 5");
		Assert.DoesNotContain("Guest Wave", Show(""));
		Assert.Equal(0, MainGame.Instance.qytWaveGuests);
	}
}
