// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Text.RegularExpressions;
using Unibill;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {

	[Fact]
	public void ARobberPaysTwiceReputationAndWholeStarsUpToFiveAGuestItsReputationAndDoubleCoinsDoublesBoth() {
		Returning();
		GameManager game = GameManager.Instance;
		game.stars = 4.6f;
		// 4.6 stars count as 4 whole ones: 2 * 3 + 2 * 4 = 14 coins, and reputation 3 scores 3 *
		// 70 = 210.
		Assert.Equal(14, game.CatchRight(3));
		Assert.Equal(210, game.Score);
		game.stars = 7.9f;
		// 7.9 stars are capped at 5: 2 * 1 + 2 * 5 = 12 for the robber and 1 + 2 * 5 = 11 for the
		// guest; the score grows by 70 for the catch and 35 for the saved guest, to 315.
		Assert.Equal(12, game.CatchRight(1));
		Assert.Equal(11, game.HotelGuestSaved(1));
		Assert.Equal(315, game.Score);
		game.stars = -1;
		// Negative stars count as none: 2 * 2 + 0 = 4.
		Assert.Equal(4, game.CatchRight(2));
		game.DoubleCoins();
		// DoubleCoins is kept across the Launch and doubles both payments: 2 * 14 = 28 and 2 * (2
		// + 2 * 4) = 20.
		Launch();
		GameManager.Instance.stars = 4.6f;
		Assert.Equal(28, GameManager.Instance.CatchRight(3));
		Assert.Equal(20, GameManager.Instance.HotelGuestSaved(2));
	}

	[Fact]
	public void ATappedHotelGuestCostsALifeAndTheRunEndsOnceAtNoLivesLeft() {
		Returning();
		Do("seed 2", "press StartGame");
		Match guest = null;
		// Polls up to 50 times at 0.2 seconds for a hotel guest, not a robber, at a door.
		for (int i = 0; i < 50 && !(guest = Regex.Match(Show("Hotel"), @"(Hotel/\S+/Guest): (Lady|Tourist|Businessman|Star)_Front")).Success; i++) {
			Do("wait 0.2");
		}
		// Money is set to 5 so that the 5 coins saved at the end show the run's money was kept.
		GameManager.Instance.Money = 5;
		Do("tap " + guest.Groups[1].Value, "wait 3");
		// An escape after the tap must leave Lives at 0, not below, and keep CatchWrong as the
		// reason shown.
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
		// Level 4 is QtyLives' last, so its row shows no price.
		PlayerPrefs.SetInt("UpgradeLevelQtyLives", 4);
		Launch();
		// One SpeedGuards level sets speedGuards to 0.25, kept across the Launch; the row then
		// shows the first level's description, a 25% bar and the next price, 3000.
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
	public void TheFreeSpinComesBack22HoursAfterTheLastOne() {
		// The roulette is closed on a first launch; with the last spin 21 hours ago it stays
		// closed and, opened by hand, offers no free spin; at 23 hours it opens by itself with
		// one.
		Launch();
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		PlayerPrefs.SetString("DateRoullete", DateTime.Now.AddHours(-21).ToString());
		Launch();
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		Do("press ButtonRoullete");
		Assert.DoesNotContain("Free Spin", Show("UI Root/Menu - Roullete"));
		PlayerPrefs.SetString("DateRoullete", DateTime.Now.AddHours(-23).ToString());
		Launch();
		Assert.Contains("Free Spin", Show("UI Root/Menu - Roullete"));
	}

	[Fact]
	public void TheStarsFollowAPreviewGoBackOnCancelAndKeepAnEquippedOrUnequippedItem() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 5000);
		Launch();
		// start includes the default plant in Floor1's BottomDecoration2, so previewing the sofa
		// there swaps the plant's luxury for the sofa's.
		float start = GameManager.Instance.stars;
		float sofa = StoreManager.Instance.GetItem("bottom_decoration4").luxury;
		float plant = StoreManager.Instance.GetItem("bottom_decoration1").luxury;
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration2", "press ButtonItem " + Bottom + "004");
		Assert.Equal(start - plant + sofa, GameManager.Instance.stars, 4);
		// Cancelling the preview gives back the stars exactly.
		Do("press CancelItem");
		Assert.Equal(start, GameManager.Instance.stars, 4);
		Do("press ClosePopupDecoration", "tap Hotel/Floor1/BottomDecoration2", "press ButtonItem " + Bottom + "004", "press ConfirmItem", "press ButtonPopupYes");
		Assert.Equal(start - plant + sofa, GameManager.Instance.stars, 4);
		// Equipping the sofa put the replaced plant back in stock as x1.
		Do("tap Hotel/Floor1/BottomDecoration2");
		Assert.Contains("001/Qty/Label: x1", Show(Bottom + "001"));
		// Pressing the equipped sofa takes it off and leaves the slot empty: start - plant, which
		// the relaunch keeps.
		Do("press ButtonItem " + Bottom + "004");
		Assert.Equal(start - plant, GameManager.Instance.stars, 4);
		Launch();
		Assert.Equal(start - plant, GameManager.Instance.stars, 4);
		Assert.DoesNotContain("BottomDecoration2/Sprite", Show("Hotel/Floor1"));
	}

	[Fact]
	public void TheBackKeyPausesAndResumesARunAndStepsBackThroughOptionsRouletteAndDecorations() {
		Returning();
		// back during a run pauses it; back again resumes it with timeScale at 1.
		Do("press StartGame", "back");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Pause"));
		Assert.Equal(1f, Time.timeScale);
		Do("press QuitPlay", "press ButtonOptions", "press ButtonCredits", "back");
		Assert.Equal("", Show("UI Root/Menu - Credits"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Options"));
		Do("back");
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		Do("back", "press ButtonRoullete", "back");
		Assert.Equal("", Show("UI Root/Menu - Roullete"));
		// Here back dismisses the decorations intro; the floor 2 wallpaper slot then opens
		// category 002 and previews its item 003.
		Do("press StoreMenu", "press DecorationsMenu", "back", "tap Hotel/Floor2/WallpaperDecoration", "press ButtonCategoryItem UI Root/Panel Popup Items/Popup wallpaper decoration/002");
		// back from a preview closes it and restores wall_1 but keeps the item list; further backs
		// return to the categories, close the popups, then leave decorations and the store.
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
		// Chest2 pays 20,000 coins, shown with a thousands separator in the message.
		Do("press ButtonCoins UI Root/Menu - Coins/Panel/Chest2");
		Assert.Contains(string.Format(Text("PurchaseSuccessfulCoins"), "20,000"), Show("UI Root/Popup"));
		Assert.Equal(20000, Coins());
		Unibiller.PayNextPurchase();
		// Chest7 doubles coins: at 0 stars a reputation 1 catch pays 2 * 2 = 4; buying it again
		// gives ItemAlreadyPurchased.
		Do("press ButtonPopupOk", "press ButtonCoins UI Root/Menu - Coins/Panel/Chest7");
		GameManager.Instance.stars = 0;
		Assert.Equal(4, GameManager.Instance.CatchRight(1));
		Do("press ButtonPopupOk", "press ButtonCoins UI Root/Menu - Coins/Panel/Chest7");
		Assert.Contains(Text("ItemAlreadyPurchased"), Show("UI Root/Popup"));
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
		// Tapping a walking guest of the bonus round ends the round at once and marks that guest
		// caught; five seconds later no wave guest is left.
		Do("tap " + guest.Groups[1].Value);
		Assert.False(GuiManager.Instance.spriteBonusRound.activeSelf);
		Assert.Contains(guest.Groups[4].Value + "_Caught", Show(guest.Groups[1].Value));
		Do("wait 5");
		Assert.DoesNotContain("Guest Wave", Show(""));
		Assert.Equal(0, MainGame.Instance.qytWaveGuests);
	}

	[Fact]
	public void AnItemCostsAFifthOfItsCatalogPriceAndItsStarsFollowItsPriceTierAndType() {
		Returning();
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk");
		Assert.Equal("UI Root/Stars/Star1: star\n", Show("UI Root/Stars"));
		string top = "UI Root/Panel Popup Items/Popup top decoration/";
		// Each row holds the item's path, its price label and Star2's percent while it is
		// previewed on an empty floor 1 slot: the first top item's 21% means luxury 0.21 on one
		// star.
		string[,] items = { { top + "001", "300", "21" }, { top + "003", "1000", "30" }, { top + "005", "1700", "42" }, { Bottom + "001", "80", "10" }, { Bottom + "004", "1100", "15" }, { Bottom + "006", "1700", "21" } };
		for (int i = 0; i < 6; i++) {
			// Rows 0 and 3 open the slot their items fit: TopDecoration for the top items,
			// BottomDecoration1 for the bottom ones.
			if (i % 3 == 0) {
				Do("press ClosePopupDecoration", "tap Hotel/Floor1/" + (i == 0 ? "TopDecoration" : "BottomDecoration1"));
			}
			Assert.Contains("/Price/Label: " + items[i, 1] + "\n", Show(items[i, 0]));
			Do("press ButtonItem " + items[i, 0]);
			Assert.Contains("Star2: star (" + items[i, 2] + "%)", Show("UI Root/Stars"));
			// Cancelling each preview brings the stars back to one, so each percent is measured on
			// its own.
			Do("press CancelItem");
		}
	}

	[Fact]
	public void AGuardBoughtWithExactlyItsPriceIsKeptAloneEquippedAndTheGuardUpgradesReachTheRun() {
		Returning();
		// 3000 is exactly guard [2]'s price, so the purchase goes through and leaves 0.
		PlayerPrefs.SetInt("TotalMoney", 3000);
		Launch();
		Do("press StoreMenu", "press GuardsMenu", "wait 0.1", "press ButtonGuards " + Guards + "[2]", "press ButtonPopupYes");
		Assert.Equal(0, Coins());
		string guards = Show("UI Root/Menu - Guards");
		// Only one guard is equipped at a time: the default [1] turns to Owned.
		Assert.Contains("[1]/Owned: " + Text("Owned"), guards);
		Assert.DoesNotContain("[1]/Equiped", guards);
		Assert.Contains("[2]/Equiped: " + Text("Equiped"), guards);
		PlayerPrefs.SetInt("TotalMoney", 4500);
		Launch();
		// Pressing an owned guard equips it with no purchase and moves [2] back to Owned; pressing
		// [2] then equips it again.
		Do("press StoreMenu", "press GuardsMenu", "wait 0.1", "press ButtonGuards " + Guards + "[1]");
		Assert.Contains("[2]/Owned: " + Text("Owned"), Show(Guards + "[2]"));
		Do("press ButtonGuards " + Guards + "[2]", "back", "press UpgradesMenu", "wait 0.1");
		// 4500 pays exactly for QtyGuards at 1000 and then 2000, and SpeedGuards at 1500.
		foreach (string upgrade in new[] { "QtyGuards", "QtyGuards", "SpeedGuards" }) {
			Do("press ButtonUpgrade " + Upgrades + upgrade, "press ButtonPopupYes");
		}
		Assert.Equal(0, Coins());
		Do("back", "back", "seed 3", "press StartGame", "wait 4");
		// Two guards with guard [2]'s sprite, guard1, walk in the run; the first is at x -1 on
		// floor 3 and the second on floor 2, one unit lower.
		Assert.Equal(2, Regex.Matches(Show(""), @"^Guard\(Clone\).*: guard1_Walk$", RegexOptions.Multiline).Count);
		Assert.Equal(-1f, FrameRunner.Find("Guard(Clone)").transform.position.x, 1);
		// The first guard patrols floor 3, the second floor 2.
		Assert.Equal(0.54f, FrameRunner.Find("Guard(Clone)[1]").transform.position.y, 2);
		Assert.Equal(-0.46f, FrameRunner.Find("Guard(Clone)[2]").transform.position.y, 2);
	}

	[Fact]
	public void AnUpgradeADecorationAndAPaidSpinBeyondTheCoinsAreRefusedAndTheCoinsKept() {
		Returning();
		// 699 is one coin short of the 700 paid spin and below the 1000 upgrade and the sofa; each
		// refusal keeps the coins and saves nothing.
		PlayerPrefs.SetInt("TotalMoney", 699);
		Launch();
		Do("press ButtonRoullete", "press ButtonSpinRoulettePaid");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		Do("press ButtonPopupNo", "press CloseMenuRoulette", "press StoreMenu", "press UpgradesMenu", "wait 0.1", "press ButtonUpgrade " + Upgrades + "QtyGuards");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		Do("press ButtonPopupNo", "back", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration1", "press ButtonItem " + Bottom + "004", "press ConfirmItem");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		Do("press ButtonPopupNo");
		Launch();
		Assert.Equal(699, Coins());
		Assert.Equal(0, PlayerPrefs.GetInt("UpgradeLevelQtyGuards"));
		Assert.Equal(0, PlayerPrefs.GetInt("bottom_decoration4"));
	}

	[Fact]
	public void APaidSpinWithExactly700CoinsSpinsAndAnItemPrizeIsOwnedAfterwards() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 700);
		Launch();
		// seed 22 makes the paid spin land on the sofa; the 700 coins are taken at the press, and
		// the prize is kept as one sofa (item 004) in stock.
		Do("seed 22", "press ButtonRoullete", "press ButtonSpinRoulettePaid");
		Assert.Equal(0, Coins());
		Do("wait 12");
		Assert.Contains("Sprite Item Earned: sofa_1", Show("UI Root/Menu - Roullete/Popup Item Earned"));
		Launch();
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration1");
		Assert.Contains("004/Qty/Label: x1", Show(Bottom + "004"));
	}

	[Fact]
	public void RemovedAdsStayRemovedAtTheNextLaunch() {
		Returning();
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1");
		Unibiller.PayNextPurchase();
		// RemoveAds is paid for, so after the relaunch its button stays gone.
		Do("press RemoveAds", "press ButtonPopupOk");
		Launch();
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1");
		Assert.DoesNotContain("Button Remove Ads", Show("UI Root/Menu - Coins"));
	}

	[Fact]
	public void TheBackKeyTakesGuardsAndCoinsBackToTheStoreAndNeverAnswersYesToQuitting() {
		Returning();
		Do("press StoreMenu", "press GuardsMenu", "back");
		Assert.Equal("", Show("UI Root/Menu - Guards"));
		Do("press CoinsMenu", "back");
		Assert.Equal("", Show("UI Root/Menu - Coins"));
		Assert.Contains("Button Coins", Show("UI Root/Menu - Store"));
		Do("back", "back");
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		// back on the exit question only closes it; nothing quits even a second later.
		Assert.DoesNotContain("Quit", Do("back", "wait 1"));
		Assert.False(Application.isQuitting);
		Assert.Equal("", Show("UI Root/Popup"));
	}

	[Fact]
	public void EveryFourthRunAsksForARatingRemindLaterCountsRunsAndSessionsAgainAndNoThanksEndsIt() {
		Returning();
		// RemindLater on the popup shown at start restarts the count, so runs 4 and 8 ask again.
		Do("press RemindLater");
		for (int run = 1; run <= 8; run++) {
			Do("press StartGame", "press QuitPlay");
			Assert.Equal(run % 4 == 0, Show("UI Root/Popup - Rate").Contains(Text("RateMessage")));
			if (run == 4) {
				Do("press RemindLater");
			}
		}
		// After the RemindLater at run 4, the next Launch does not ask and the one after does, as
		// sessions are counted again.
		Launch();
		Assert.Equal("", Show("UI Root/Popup - Rate"));
		Launch();
		Assert.NotEqual("", Show("UI Root/Popup - Rate"));
		// NoRate stops the rating popup for good, even after four more runs.
		Do("press NoRate");
		Launch();
		for (int run = 1; run <= 4; run++) {
			Do("press StartGame", "press QuitPlay");
		}
		Assert.Equal("", Show("UI Root/Popup - Rate"));
	}

	[Fact]
	public void ALostLifeVibratesOnlyWhileVibrationIsOn() {
		Returning();
		Do("seed 2", "press StartGame");
		// With vibration on, 40 seconds of the seed 2 run lose a life and print Vibrate; the same
		// seed with vibration off runs to a RobberEscaped end without it.
		Assert.Contains("Vibrate", Do("wait 40"));
		Do("wait 4", "press ButtonOptions", "press ChangeVibrate UI Root/Menu - Options/Vibrate", "back", "seed 2", "press StartGame");
		Assert.DoesNotContain("Vibrate", Do("wait 40"));
		Assert.Contains("Label Reason: " + Text("RobberEscaped"), Show("UI Root/Menu - End Game"));
	}
}
