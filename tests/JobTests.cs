// One short test for each job in shared/JOBS.md, played through the start's commands.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using Unibill;
using UnityEngine;
using Xunit;

public class JobTests : GameTest {

	const string Coins_ = "UI Root/Menu - Coins/Panel/";
	const string Guards = "UI Root/Menu - Guards/Panel/Grid/Guard Button(Clone)";

	[Fact]
	public void StartSeedsTheDefaultsOnTheFirstLaunchAndLoadsTheSavedProgressLater() {
		Launch();
		Assert.Contains("Popup - Tutorial/Label Message: " + Text("TutorialMessage1"), Show("UI Root"));
		Assert.Contains("Floor1/BottomDecoration2/Sprite: plant_1", Show("Hotel"));
		PlayerPrefs.SetInt("TotalMoney", 1234);
		PlayerPrefs.SetInt("Highscore", 560);
		Launch();
		string screen = Show("UI Root");
		Assert.DoesNotContain("Popup - Tutorial", screen);
		Assert.Contains("Menu - Main/Label Coins: 1234", screen);
		Assert.Contains("Menu - Main/Label Highscore: 560", screen);
	}

	[Fact]
	public void TutorialPagesGoNextAndBackCloseAndHelpOpensThemAgain() {
		Launch();
		Do("press ButtonNextTutorial", "press ButtonNextTutorial", "press ButtonNextTutorial");
		string page = Show("UI Root/Popup - Tutorial");
		Assert.Contains(Text("TutorialMessage4"), page);
		Assert.Contains("Button Ok", page);
		Assert.DoesNotContain("Button Next", page);
		Do("press ButtonPreviousTutorial");
		Assert.Contains(Text("TutorialMessage3"), Show("UI Root/Popup - Tutorial"));
		Do("press CloseTutorial", "back");
		Assert.Equal("", Show("UI Root/Popup - Tutorial"));
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		Do("back", "press ButtonHelp");
		Assert.Contains(Text("TutorialMessage1"), Show("UI Root/Popup - Tutorial"));
		Do("back");
		Assert.Equal("", Show("UI Root/Popup - Tutorial"));
	}

	[Fact]
	public void ARunPaysForACaughtRobberAndEndsWhenTheLastLifeIsLost() {
		Returning();
		Do("seed 2", "press StartGame");
		PlayUntil(() => GameManager.Instance.qtyRobbersCatch > 0);
		string hud = Show("UI Root/Menu - In Game");
		Assert.DoesNotContain("Label Money: 0", hud);
		Assert.DoesNotContain("Label Score: 0", hud);
		Do("wait 40");
		string end = Show("UI Root/Menu - End Game");
		Assert.Contains("Label Reason: " + Text("RobberEscaped"), end);
		Assert.Contains("Label Score: " + GameManager.Instance.Score, end);
		Assert.Equal(GameManager.Instance.Money, Coins());
	}

	[Fact]
	public void TheLevelRisesOverTimeWithItsBannerAndDoorsOpenFaster() {
		Returning();
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 4", "press StartGame", "wait 8");
		Assert.Equal(1.5f, MainGame.Instance.openDoorRate);
		Do("wait 8");
		Assert.Equal("Level 2", GuiManager.Instance.labelLevel.text);
		Assert.Equal(1.25f, MainGame.Instance.openDoorRate);
	}

	[Fact]
	public void ABonusRoundsRobbersAreCaughtThenItsGuestsPayAndTheLevelGoesOn() {
		Returning();
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 2", "press StartGame");
		PlayUntil(() => GuiManager.Instance.spriteBonusRound.activeSelf);
		int level = GameManager.Instance.Level;
		Do("wait 6");
		int waves = MainGame.Instance.usingWaves.Count;
		foreach (Match robber in Regex.Matches(Show(""), @"(Wave\(Clone\)(\[\d\])?/Guest Wave\(Clone\)(\[\d\])?): (Thief|Burglar|Cruella)_Walk")) {
			Do("tap " + robber.Groups[1].Value);
		}
		Assert.Equal(6 * waves, Regex.Matches(Show(""), @"^Wave.*/Earn Coins/Text: \d+$", RegexOptions.Multiline).Count);
		PlayUntil(() => GameManager.Instance.Level > level);
		Assert.Equal(0, MainGame.Instance.qytWaveGuests);
	}

	[Fact]
	public void GuardsOfTheUpgradePatrolAndCatchRobbersThatTheyTouch() {
		Returning();
		PlayerPrefs.SetFloat("QtyGuards", 6);
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 3", "press StartGame", "wait 20");
		Assert.Equal(6, Show("").Split('\n').Count(line => line.StartsWith("Guard(Clone)") && line.EndsWith("guard0_Walk")));
		Assert.True(GameManager.Instance.qtyRobbersCatch > 0);
	}

	[Fact]
	public void PauseFreezesTheRunResumeGoesOnRestartBeginsAgainAndQuitGoesToTheMenu() {
		Returning();
		Do("press StartGame", "wait 2", "press ButtonPause");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		string hotel = Show("Hotel");
		Do("wait 5");
		Assert.Equal(hotel, Show("Hotel"));
		Do("press ResumePlay", "pause");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		Do("resume", "press ResumePlay", "wait 3", "press RestartPlay");
		Assert.Contains("Label Score: 0", Show("UI Root/Menu - In Game"));
		Do("press QuitPlay");
		Assert.Equal("", Show("UI Root/Menu - In Game"));
		Assert.Contains("Button Play", Show("UI Root/Menu - Main"));
	}

	[Fact]
	public void AGuardIsBoughtWithCoinsOrRefusedAndAnOwnedOneIsEquippedForTheRun() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 5000);
		PlayerPrefs.SetFloat("QtyGuards", 1);
		Launch();
		Do("press StoreMenu", "press GuardsMenu", "wait 0.1", "press ButtonGuards " + Guards + "[4]");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		Do("press ButtonPopupNo", "press ButtonGuards " + Guards + "[2]", "press ButtonPopupYes");
		Assert.Contains("[2]/Equiped", Show("UI Root/Menu - Guards"));
		Assert.Equal(2000, Coins());
		Do("back", "back", "press StartGame", "wait 0.1");
		Assert.Contains("Guard(Clone)[1]: guard1_Walk", Show(""));
	}

	[Fact]
	public void AnUpgradeLevelsUpForItsPriceUntilItIsMaxed() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 30000);
		Launch();
		string lives = "UI Root/Menu - Upgrades/Panel/QtyLives";
		Do("press StoreMenu", "press UpgradesMenu", "wait 0.1");
		for (int level = 0; level < 4; level++) {
			Do("press ButtonUpgrade " + lives, "press ButtonPopupYes");
		}
		Assert.Equal(4000, Coins());
		Assert.Equal(5, GameManager.Instance.qtyLives);
		Assert.DoesNotContain("Price", Show(lives));
		Do("press ButtonUpgrade " + lives);
		Assert.Contains(Text("UpgradeMaxed"), Show("UI Root/Popup"));
	}

	[Fact]
	public void TheLikePaysOnceThenOpensThePageAndCoinPacksGoThroughTheUnpaidBilling() {
		Returning();
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1", "press ButtonCoins " + Coins_ + "Chest1", "wait 1.1");
		Assert.Contains(Text("FacebookLike"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk", "press ButtonCoins " + Coins_ + "Chest1", "wait 1.1");
		Assert.Equal(2000, Coins());
		Assert.Contains("OpenURL: http://facebook.com/ExampleGameStudio", Do("press ButtonCoins " + Coins_ + "Chest1"));
		Do("press ButtonCoins " + Coins_ + "Chest3");
		Assert.Contains(Text("PurchaseError"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk", "press RestorePurchases");
		Assert.Contains(Text("NoPurchasesRestored"), Show("UI Root/Popup"));
		Application.internetReachability = NetworkReachability.NotReachable;
		Do("press ButtonPopupOk", "press RemoveAds");
		Assert.Contains(Text("NoConnection"), Show("UI Root/Popup"));
		Assert.Equal(2000, Coins());
	}

	[Fact]
	public void ADecorationIsPreviewedBoughtAndKeptAcrossLaunches() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 1000);
		Launch();
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration1");
		string before = Show("UI Root/Stars");
		Do("press ButtonItem UI Root/Panel Popup Items/Popup bottom decoration/002");
		Assert.Contains("Floor1/BottomDecoration1/Sprite: armchair_1", Show("Hotel/Floor1"));
		Assert.NotEqual(before, Show("UI Root/Stars"));
		Do("press ConfirmItem");
		Assert.Contains(string.Format(Text("ConfirmBuyItem"), 400), Show("UI Root/Popup"));
		Do("press ButtonPopupYes");
		string after = Show("UI Root/Stars");
		Launch();
		Assert.Equal(600, Coins());
		Assert.Contains("Floor1/BottomDecoration1/Sprite: armchair_1", Show("Hotel/Floor1"));
		Assert.Equal(after, Show("UI Root/Stars"));
	}

	[Fact]
	public void TheHotelIsViewedAndAPictureOfItSavedAfterAReset() {
		Returning();
		Do("press ButtonOptions", "press ResetGame", "wait 0.5", "press CloseTutorial", "press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "press ViewHotel");
		Assert.Equal("", Show("UI Root/Menu - Decorations/Anchor - TopLeft"));
		Do("press TakeScreenshot");
		Assert.Contains(Text("PictureSaved"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk", "press BackViewHotel");
		Assert.Contains("Button Back", Show("UI Root/Menu - Decorations"));
	}

	[Fact]
	public void TheRouletteOpensByItselfGivesAFreeSpinThenPaidSpinsAndCreditsThePrize() {
		Launch();
		PlayerPrefs.SetInt("TotalMoney", 1000);
		Launch();
		Do("seed 5");
		Assert.Contains("Free Spin/Label", Show("UI Root/Menu - Roullete"));
		Do("press ButtonSpinRouletteFree", "wait 12");
		Assert.Contains("Label Coins Earned: 300", Show("UI Root/Menu - Roullete/Popup Item Earned"));
		Assert.Equal(1300, Coins());
		Do("press ClosePopupItemEarned");
		Assert.Contains("Paid Spin/Label", Show("UI Root/Menu - Roullete"));
		Do("press ButtonSpinRoulettePaid", "wait 12");
		Assert.Contains("Label Coins Earned: 1000", Show("UI Root/Menu - Roullete/Popup Item Earned"));
		Assert.Equal(1600, Coins());
	}

	[Fact]
	public void OptionsTogglesAreKeptAcrossLaunchesAndTheLanguageAndLinksChange() {
		Returning();
		Do("press ButtonOptions", "wait 0.1", "press ChangeMusic UI Root/Menu - Options/Music", "press ChangeVibrate UI Root/Menu - Options/Vibrate");
		Do("press ChangeLanguage UI Root/Menu - Options/Button Language", "wait 0.1");
		Assert.Contains("Button Language/Label: Português", Show("UI Root/Menu - Options"));
		Assert.Contains("OpenURL: mailto:support@fennotix.com?subject=" + Text("SubjectSupport"), Do("press Support"));
		AndroidJavaObject.installedPackages.Add("com.facebook.katana");
		Assert.Contains("OpenURL: fb://profile/000000000000000", Do("press FacebookButton"));
		Do("press ButtonCredits");
		Assert.Contains("Menu - Credits/Label: " + Text("CreditsText"), Show("UI Root/Menu - Credits"));
		Launch();
		Do("press ButtonOptions", "wait 0.1");
		string options = Show("UI Root/Menu - Options");
		Assert.Contains("Sound/Checkmark", options);
		Assert.DoesNotContain("Music/Checkmark", options);
		Assert.DoesNotContain("Vibrate/Checkmark", options);
		Assert.Contains("Button Reset Game/Label: Reiniciar", options);
		Assert.Equal(0f, SoundManager.musicVolume);
	}

	[Fact]
	public void TheSecondSessionAsksForARatingThatOpensTheStoreAndPays() {
		Launch();
		Assert.Equal("", Show("UI Root/Popup - Rate"));
		Launch();
		Assert.Contains(Text("RateMessage"), Show("UI Root/Popup - Rate"));
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.fennotix.hotel", Do("press Rate", "wait 1.1"));
		Assert.Contains(Text("ThanksRateGame"), Show("UI Root/Popup"));
		Assert.Equal(2000, Coins());
		Launch();
		Assert.Equal("", Show("UI Root/Popup - Rate"));
	}

	[Fact]
	public void ResettingClearsTheProgressAndStartsAgainAsAFirstLaunch() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 900);
		PlayerPrefs.SetString("BottomDecoration1Floor1", "bottom_decoration2");
		PlayerPrefs.SetInt("guard1", 1);
		Launch();
		Do("press ResetGame", "wait 0.5");
		Assert.Equal(0, Coins());
		Assert.DoesNotContain("BottomDecoration1/Sprite", Show("Hotel/Floor1"));
		Assert.Contains("Popup - Tutorial/Label Message", Show("UI Root/Popup - Tutorial"));
		Do("press CloseTutorial", "press StoreMenu", "press GuardsMenu", "wait 0.1");
		Assert.Contains("[2]/Price/Label: 3000", Show(Guards + "[2]"));
		Assert.Equal(0, PlayerPrefs.GetInt("guard1"));
	}

	[Fact]
	public void TheBackKeyClosesMenusAndPopupsAndAsksBeforeQuitting() {
		Returning();
		Do("press StoreMenu", "press UpgradesMenu", "back");
		Assert.NotEqual("", Show("UI Root/Menu - Store"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Store"));
		Do("back");
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		Do("back");
		Assert.Equal("", Show("UI Root/Popup"));
		Assert.Contains("Quit", Do("back", "press ButtonPopupYes", "wait 0.6"));
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void AchievementsKeepTheirProgressAcrossLaunchesAndAreReset() {
		Returning();
		AchievementManager.Instance.AddProgressToAchievement("businessman", 3000);
		Launch();
		AchievementManager.Instance.AddProgressToAchievement("businessman", 3000);
		Assert.Equal(5000f, PlayerPrefs.GetFloat("Achiev19"));
		AchievementManager.Instance.AddProgressToAchievement("businessman", 1);
		Assert.Equal(5000f, PlayerPrefs.GetFloat("Achiev19"));
		Do("press ResetAchievements");
		Launch();
		Assert.Equal(0f, PlayerPrefs.GetFloat("Achiev19"));
	}

	[Fact]
	public void TheComebackAndRouletteRemindersAreScheduledOnTheDevice() {
		Program.Launch();
		Assert.Contains("Notification 2 in 48 h: Hotel Panic: " + Text("ComebackNotification") + "\n", Do("wait 2.5"));
		Assert.Equal("Notification 1 in 22 h: Hotel Panic: " + Text("RouletteNotification") + "\n", Do("press ButtonRoullete", "press ButtonSpinRouletteFree"));
		Assert.Equal("Notification 2 cancelled\nNotification 2 in 48 h: Hotel Panic: " + Text("ComebackNotification") + "\n", Do("press ButtonOptions", "press ResetGame", "wait 0.5"));
	}

	[Fact]
	public void AdsAreAskedWhereTheCodeAsksAndRemovingAdsHidesItsButton() {
		Returning();
		Assert.Equal(new[] { "cacheInterstitial Default", "showInterstitial Default", "cacheMoreApps Default" }, Chartboost.requests);
		Do("press MoreGames");
		Assert.Equal("showMoreApps Default", Chartboost.requests.Last());
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1");
		Unibiller.PayNextPurchase();
		Do("press RemoveAds");
		Assert.Contains(Text("PurchaseSuccessful"), Show("UI Root/Popup"));
		Assert.Equal("", Show(Coins_ + "Button Remove Ads"));
		Launch();
		Assert.Empty(Chartboost.requests);
	}

	[Fact]
	public void TheRunsMoneyIsCountedIntoTheTotalOnItsLabel() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 100);
		Launch();
		Do("seed 2", "press StartGame");
		PlayUntil(() => GameManager.Instance.qtyRobbersCatch > 0);
		Do("wait 40");
		Assert.Contains("Label Sum Money: Dinheiro: " + (100 + GameManager.Instance.Money), Show("UI Root/Menu - End Game"));
	}
}
