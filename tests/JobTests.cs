// One short test for each job that the game offers, played through the start's commands.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using Unibill;
using UnityEngine;
using Xunit;

public class JobTests : GameTest {

	/// <summary>
	/// Path prefix of the coin-pack panel; a pack or button is reached by appending its child name,
	/// such as Chest1, Chest3 or Button Remove Ads.
	/// </summary>
	const string Coins_ = "UI Root/Menu - Coins/Panel/";

	[Fact]
	public void StartSeedsTheDefaultsOnTheFirstLaunchAndLoadsTheSavedProgressLater() {
		Launch();
		Assert.Contains("Popup - Tutorial/Label Message: " + Text("TutorialMessage1"), Show("UI Root"));
		// Only lines that name a decoration are kept, so the default set of ten items across
		// floors 1 to 3 is compared exactly and in display order.
		string[] decorations = Show("Hotel").Split('\n').Where(line => line.Contains("Decoration")).ToArray();
		Assert.Equal(new[] {
			"Hotel/Floor1/BottomDecoration2/Sprite: plant_1", "Hotel/Floor1/FloorDecoration/Sprite: floor_1", "Hotel/Floor1/WallpaperDecoration/Sprite: wall_1",
			"Hotel/Floor2/MiddleDecoration2/Sprite: clock_1", "Hotel/Floor2/BottomDecoration3/Sprite: plant_1", "Hotel/Floor2/FloorDecoration/Sprite: floor_1", "Hotel/Floor2/WallpaperDecoration/Sprite: wall_1",
			"Hotel/Floor3/BottomDecoration1/Sprite: plant_1", "Hotel/Floor3/FloorDecoration/Sprite: floor_1", "Hotel/Floor3/WallpaperDecoration/Sprite: wall_1"
		}, decorations);
		// Ten items of luxury 0.1: one star.
		Assert.Equal(1f, GameManager.Instance.stars, 4);
		Assert.Equal("Star1: star", Stars());
		// Prefs written between launches are read by the next Launch, which then shows the saved
		// coins and highscore and no tutorial.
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
		// The page's message and its buttons: Previous from page 2 on, Next up to page 3, OK on page 4.
		void Page(int page, string buttons) {
			string popup = Show("UI Root/Popup - Tutorial");
			Assert.Contains("Label Message: " + Text("TutorialMessage" + page), popup);
			// The regex takes each button's name from its path in display order, so the expected
			// string also checks the order, such as "Previous Next" on a middle page.
			Assert.Equal(buttons, string.Join(" ", Regex.Matches(popup, @"/Button (\w+)/").Select(match => match.Groups[1].Value)));
		}
		Launch();
		Page(1, "Next");
		Do("press ButtonNextTutorial");
		Page(2, "Previous Next");
		Do("press ButtonNextTutorial");
		Page(3, "Previous Next");
		Do("press ButtonNextTutorial");
		Page(4, "Previous Ok");
		Do("press ButtonPreviousTutorial");
		Page(3, "Previous Next");
		// Two Previous presses from page 3 land on page 1, whose only button is Next again.
		Do("press ButtonPreviousTutorial", "press ButtonPreviousTutorial");
		Page(1, "Next");
		// Three Next presses reach page 4, CloseTutorial closes it, and the back key on the bare
		// main menu then asks to confirm exiting.
		Do("press ButtonNextTutorial", "press ButtonNextTutorial", "press ButtonNextTutorial", "press CloseTutorial", "back");
		Assert.Equal("", Show("UI Root/Popup - Tutorial"));
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		// A second back dismisses the exit question; ButtonHelp then reopens the tutorial at page
		// 1, not at the page where it was closed.
		Do("back", "press ButtonHelp");
		Page(1, "Next");
		// The back key closes the tutorial itself as well.
		Do("back");
		Assert.Equal("", Show("UI Root/Popup - Tutorial"));
	}

	[Fact]
	public void ARunPaysForACaughtRobberAndASavedGuestAndEndsWhenTheLastLifeIsLost() {
		// The 100 coins are saved before the first launch, so the run's coins are later summed
		// onto them.
		PlayerPrefs.SetInt("TotalMoney", 100);
		Program.Launch();
		// seed 1 fixes the random draws, which is what puts a Cruella behind Floor1/Door3 after
		// 1.5 seconds.
		Do("seed 1", "wait 3", "press CloseTutorial", "press StartGame", "wait 1.5");
		Assert.Contains("Hotel/Floor1/Door3/Guest: Cruella_Front", Show("Hotel/Floor1/Door3"));
		Do("tap Hotel/Floor1/Door3/Guest");
		// Cruella's reputation 3 gives 3 * 70 points and 2 * 3 + 2 * one star coins.
		Assert.Equal("UI Root/Menu - In Game/Label Score: 210\nUI Root/Menu - In Game/Label Lives: 1\nUI Root/Menu - In Game/Label Money: 8\nUI Root/Menu - In Game/Button Pause/Label: Pause\n", Show("UI Root/Menu - In Game"));
		PlayUntil(() => Show("Hotel").Contains("Tourist_Back"));
		// Another Cruella and a thief make 20 coins; the tourist who goes back to the room pays its
		// reputation 1 + 2 * one star.
		string door = Regex.Match(Show("Hotel"), @"(Hotel/Floor\d/Door\d)/Guest: Tourist_Back").Groups[1].Value;
		// door holds the path of the door where the tourist turned its back, which the run
		// decides, so its Earn Coins label is checked wherever it is.
		Assert.Contains(door + "/Earn Coins/Text: 3", Show(door));
		// 23 is the coins of this run alone; the saved 100 are not counted in the in-game label.
		Assert.Contains("Label Money: 23", Show("UI Root/Menu - In Game"));
		// The end screen counts the run's coins into the saved 100, 40 a frame.
		UILabel sum = GuiManager.Instance.animateSumMoney.GetComponent<UILabel>();
		// Polls in 0.03-second steps, at most 600 of them (18 seconds), until the summing label
		// gets any text; 128 is the saved 100 plus 28 from the run, the 23 above and 5 more earned
		// before the end.
		for (int i = 0; i < 600 && sum.text == ""; i++) {
			Do("wait 0.03");
		}
		Assert.Equal("Dinheiro: 128 + 0", sum.text);
		Do("wait 10");
		// A star goes back (3 * 35 points, 5 coins) before a robber gets away with the only life.
		string end = Show("UI Root/Menu - End Game");
		Assert.Contains("Label Reason: " + Text("RobberEscaped"), end);
		Assert.Contains("Label Score: 630", end);
		Assert.Contains("Label Sum Money: Dinheiro: 128\n", end);
		// The run's 28 coins on the 100 saved, and the 2000 that the first run gives for decorating.
		Assert.Equal(2128, Coins());
	}

	[Fact]
	public void TheLevelRisesOverTimeWithItsBannerAndDoorsOpenFaster() {
		Returning();
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 4", "press StartGame", "wait 8");
		// After 8 seconds openDoorRate is still 1.5; 8 seconds more raise the level to 2, shown on
		// the level label, and lower it to 1.25.
		Assert.Equal(1.5f, MainGame.Instance.openDoorRate);
		Do("wait 8");
		Assert.Equal("Level 2", GuiManager.Instance.labelLevel.text);
		Assert.Equal(1.25f, MainGame.Instance.openDoorRate);
	}

	[Fact]
	public void ABonusRoundsRobbersAreCaughtThenItsGuestsPayAndTheLevelGoesOn() {
		Returning();
		// QtyLives is saved as a float, and four lives are read at the next Launch.
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 2", "press StartGame");
		// Plays until the bonus-round sprite shows; the level at that moment is kept so the test
		// can wait for the level to rise after the round.
		PlayUntil(() => GuiManager.Instance.spriteBonusRound.activeSelf);
		int level = GameManager.Instance.Level;
		// Six seconds let the waves walk in; usingWaves.Count is then the number of waves, each
		// checked below for six guests.
		Do("wait 6");
		int waves = MainGame.Instance.usingWaves.Count;
		// Wave clones after the first carry an index such as [1] on both the wave and its guest,
		// so the optional groups match either form; only walking robbers are tapped.
		foreach (Match robber in Regex.Matches(Show(""), @"(Wave\(Clone\)(\[\d\])?/Guest Wave\(Clone\)(\[\d\])?): (Thief|Burglar|Cruella)_Walk")) {
			Do("tap " + robber.Groups[1].Value);
		}
		// Once all robbers are caught, every guest of every wave shows an Earn Coins label: six
		// labels a wave. With one star a businessman's 4 is reputation 2 plus 2, and a tourist's
		// or lady's 3 is 1 plus 2.
		Assert.Equal(6 * waves, Regex.Matches(Show(""), @"^Wave.*/Earn Coins/Text: \d+$", RegexOptions.Multiline).Count);
		// The caught Cruella pays 2 * 3 + 2 * one star; each guest its reputation + 2 * one star.
		Assert.Equal("Businessman_Walk 4 Tourist_Walk 3 Cruella_Caught 8 Businessman_Walk 4 Lady_Walk 3 Businessman_Walk 4", string.Join(" ", Regex.Matches(Show("Wave(Clone)[1]"), @": (\S+)").Select(match => match.Groups[1].Value)));
		// The run goes on past the bonus round until the level rises above the saved one, and by
		// then no wave guest is left.
		PlayUntil(() => GameManager.Instance.Level > level);
		Assert.Equal(0, MainGame.Instance.qytWaveGuests);
	}

	[Fact]
	public void GuardsOfTheUpgradePatrolAndCatchRobbersThatTheyTouch() {
		Returning();
		// Six guards come from the QtyGuards pref alone; with no guard bought they all walk as
		// guard0, the default sprite.
		PlayerPrefs.SetFloat("QtyGuards", 6);
		PlayerPrefs.SetFloat("QtyLives", 4);
		Launch();
		Do("seed 3", "press StartGame", "wait 20");
		// Counts guard lines ending in guard0_Walk; no robber is tapped, so every catch counted in
		// qtyRobbersCatch was made by the guards in the 20 seconds.
		Assert.Equal(6, Show("").Split('\n').Count(line => line.StartsWith("Guard(Clone)") && line.EndsWith("guard0_Walk")));
		Assert.True(GameManager.Instance.qtyRobbersCatch > 0);
	}

	[Fact]
	public void PauseFreezesTheRunResumeGoesOnRestartBeginsAgainAndQuitGoesToTheMenu() {
		Returning();
		Do("seed 1", "press StartGame", "wait 2", "press ButtonPause");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		// A snapshot of the hotel that must be unchanged after five paused seconds, so nothing
		// moves while paused.
		string hotel = Show("Hotel");
		Do("wait 5");
		Assert.Equal(hotel, Show("Hotel"));
		// The "pause" command given during play brings the pause menu back without its button.
		Do("press ResumePlay", "pause");
		Assert.NotEqual("", Show("UI Root/Menu - Pause"));
		// resume followed by ResumePlay continues the run; RestartPlay three seconds later starts
		// a fresh run at score 0.
		Do("resume", "press ResumePlay", "wait 3", "press RestartPlay");
		Assert.Contains("Label Score: 0", Show("UI Root/Menu - In Game"));
		// Tapping the guest at Floor1/Door2 1.5 seconds into the restarted run scores 70, so
		// scoring works again after a restart.
		Do("wait 1.5", "tap Hotel/Floor1/Door2/Guest");
		Assert.Contains("Label Score: 70", Show("UI Root/Menu - In Game"));
		// QuitPlay hides the in-game menu and returns to the main menu with its Play button.
		Do("press QuitPlay");
		Assert.Equal("", Show("UI Root/Menu - In Game"));
		Assert.Contains("Button Play", Show("UI Root/Menu - Main"));
	}

	[Fact]
	public void AGuardIsBoughtWithCoinsOrRefusedAndAnOwnedOneIsEquippedForTheRun() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 5000);
		// QtyGuards 1 puts one guard in the run that is checked at the end.
		PlayerPrefs.SetFloat("QtyGuards", 1);
		Launch();
		// Guard [4] costs more than 5000 and is refused; [2] costs 3000, so 5000 drops to 2000,
		// and it is equipped as soon as it is bought.
		Do("press StoreMenu", "press GuardsMenu", "wait 0.1", "press ButtonGuards " + Guards + "[4]");
		Assert.Contains(Text("NoEnoughCoins"), Show("UI Root/Popup"));
		Do("press ButtonPopupNo", "press ButtonGuards " + Guards + "[2]", "press ButtonPopupYes");
		Assert.Contains("[2]/Equiped", Show("UI Root/Menu - Guards"));
		Assert.Equal(2000, Coins());
		Do("back", "back", "press StartGame", "wait 0.1");
		// Button [2] maps to the sprite guard1, one lower, just as the default guard [1] walks as
		// guard0.
		Assert.Contains("Guard(Clone)[1]: guard1_Walk", Show(""));
	}

	[Fact]
	public void AnUpgradeLevelsUpForItsPriceUntilItIsMaxed() {
		Returning();
		PlayerPrefs.SetInt("TotalMoney", 30000);
		Launch();
		string lives = "UI Root/Menu - Upgrades/Panel/QtyLives";
		Do("press StoreMenu", "press UpgradesMenu", "wait 0.1");
		// Four paid levels of QtyLives cost 26000 of the 30000 coins and take qtyLives to 5; the
		// maxed row then shows no price, and a fifth press gives UpgradeMaxed instead of a
		// confirm.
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
		// The first Chest1 press asks for the like; the second, after OK, pays 2000 once; a third
		// only opens the page, which Do's output shows as an OpenURL line.
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1", "press ButtonCoins " + Coins_ + "Chest1", "wait 1.1");
		Assert.Contains(Text("FacebookLike"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk", "press ButtonCoins " + Coins_ + "Chest1", "wait 1.1");
		Assert.Equal(2000, Coins());
		Assert.Contains("OpenURL: http://facebook.com/ExampleGameStudio", Do("press ButtonCoins " + Coins_ + "Chest1"));
		// With no purchase queued by Unibiller.PayNextPurchase, buying a pack fails with
		// PurchaseError, and restoring finds nothing to restore.
		Do("press ButtonCoins " + Coins_ + "Chest3");
		Assert.Contains(Text("PurchaseError"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk", "press RestorePurchases");
		Assert.Contains(Text("NoPurchasesRestored"), Show("UI Root/Popup"));
		// With no network, RemoveAds stops at NoConnection, and the coins stay at the 2000 from
		// the like.
		Application.internetReachability = NetworkReachability.NotReachable;
		Do("press ButtonPopupOk", "press RemoveAds");
		Assert.Contains(Text("NoConnection"), Show("UI Root/Popup"));
		Assert.Equal(2000, Coins());
	}

	[Fact]
	public void ADecorationIsPreviewedBoughtUnequippedAndKeptAcrossLaunches() {
		Returning();
		// 400 coins is exactly the armchair's price, so buying it leaves 0, which the relaunch
		// shows.
		PlayerPrefs.SetInt("TotalMoney", 400);
		Launch();
		Do("press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration1");
		Do("press ButtonItem " + Bottom + "002");
		// The armchair's luxury 0.105 on the default one star.
		Assert.Contains("Floor1/BottomDecoration1/Sprite: armchair_1", Show("Hotel/Floor1"));
		Assert.Equal(1.105f, GameManager.Instance.stars, 4);
		// Star2's percent is the part of the second star that is filled: 1.105 stars give 10.5%,
		// shown as 11%.
		Assert.Equal("Star1: star, Star2: star (11%)", Stars());
		Do("press ConfirmItem");
		Assert.Contains(string.Format(Text("ConfirmBuyItem"), 400), Show("UI Root/Popup"));
		Do("press ButtonPopupYes");
		Assert.Equal(1.105f, GameManager.Instance.stars, 4);
		// A wallpaper saved on floor 2 (luxury 0.42 for the default's 0.1) counts at the next launch.
		PlayerPrefs.SetString("WallpaperDecorationFloor2", "wallpaper_decoration4");
		Launch();
		Assert.Equal(0, Coins());
		Assert.Contains("Floor1/BottomDecoration1/Sprite: armchair_1", Show("Hotel/Floor1"));
		Assert.Contains("Floor2/WallpaperDecoration/Sprite: wall_2", Show("Hotel/Floor2"));
		// 1.105 + 0.42 - 0.1 = 1.425 stars, shown as 43% of the second star.
		Assert.Equal(1.425f, GameManager.Instance.stars, 4);
		Assert.Equal("Star1: star, Star2: star (43%)", Stars());
		// Pressing the equipped armchair again takes it off: 1.425 - 0.105 = 1.32, the slot's pref
		// is cleared and the armchair goes back to stock as x1.
		Do("press StoreMenu", "press DecorationsMenu", "tap Hotel/Floor1/BottomDecoration1", "press ButtonItem " + Bottom + "002");
		Assert.DoesNotContain("BottomDecoration1", Show("Hotel/Floor1"));
		Assert.Equal(1.32f, GameManager.Instance.stars, 4);
		Assert.Equal("Star1: star, Star2: star (32%)", Stars());
		Assert.Equal("", PlayerPrefs.GetString("BottomDecoration1Floor1"));
		Assert.Contains("002/Qty/Label: x1", Show(Bottom + "002"));
	}

	[Fact]
	public void TheHotelIsViewedAndAPictureOfItSavedAfterAReset() {
		Returning();
		// ResetGame brings the tutorial back, so it is closed before going to the decorations;
		// ViewHotel then hides the decorations menu.
		Do("press ButtonOptions", "press ResetGame", "wait 0.5", "press CloseTutorial", "press StoreMenu", "press DecorationsMenu", "press ButtonPopupOk", "press ViewHotel");
		Assert.Equal("", Show("UI Root/Menu - Decorations/Anchor - TopLeft"));
		Do("press TakeScreenshot");
		Assert.Contains(Text("PictureSaved"), Show("UI Root/Popup"));
		Do("press ButtonPopupOk");
		// After the picture popup is dismissed, UI Root holds only Star1 and the two buttons of
		// the hotel view.
		Assert.Equal("UI Root/Stars/Star1: star\nUI Root/Menu - View Hotel/Button Back/Label: Back\nUI Root/Menu - View Hotel/Button Screenshot/Label: Screenshot\n", Show("UI Root"));
		Do("press BackViewHotel");
		Assert.Contains("Button Back", Show("UI Root/Menu - Decorations"));
	}

	[Fact]
	public void TheRouletteOpensByItselfGivesAFreeSpinThenPaidSpinsAndCreditsThePrize() {
		// The first Launch leaves the roulette closed; the second opens it by itself with a free
		// spin.
		Launch();
		PlayerPrefs.SetInt("TotalMoney", 1000);
		Launch();
		// seed 5 fixes where both spins stop: 300 coins for the free one, then 1000 for a paid
		// spin of 700, so 1300 - 700 + 1000 = 1600.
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
		// ChangeSound takes the toggle's path, and each press flips the saved Sound between 0 and
		// 1.
		Do("press ButtonOptions", "wait 0.1", "press ChangeSound UI Root/Menu - Options/Sound");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Sound"));
		Do("press ChangeSound UI Root/Menu - Options/Sound");
		Assert.Equal(1f, PlayerPrefs.GetFloat("Sound"));
		// Music and vibration are each turned off once here and checked after the relaunch.
		Do("press ChangeMusic UI Root/Menu - Options/Music", "press ChangeVibrate UI Root/Menu - Options/Vibrate");
		Do("press ChangeLanguage UI Root/Menu - Options/Button Language", "wait 0.1");
		Assert.Contains("Button Language/Label: Português", Show("UI Root/Menu - Options"));
		Assert.Contains("OpenURL: mailto:support@fennotix.com?subject=" + Text("SubjectSupport"), Do("press Support"));
		// With the Facebook app's package listed as installed, FacebookButton opens a profile link
		// in the app's own scheme.
		AndroidJavaObject.installedPackages.Add("com.facebook.katana");
		Assert.Contains("OpenURL: fb://profile/000000000000000", Do("press FacebookButton"));
		Do("press ButtonCredits");
		Assert.Contains("Menu - Credits/Label: " + Text("CreditsText"), Show("UI Root/Menu - Credits"));
		// After the relaunch the checkmarks, the Portuguese labels and a music volume of 0 all
		// come from the saved options.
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
		// The rating popup stays hidden in the first session and shows in the second; Rate opens
		// the store page and pays 2000 a second later; the third session does not ask again.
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
		// Progress of each kind is saved before the reset: coins, highscore, an equipped
		// decoration and its stock, an owned guard, guard count and two upgrade levels.
		PlayerPrefs.SetInt("TotalMoney", 900);
		PlayerPrefs.SetInt("Highscore", 560);
		PlayerPrefs.SetString("BottomDecoration1Floor1", "bottom_decoration2");
		PlayerPrefs.SetInt("bottom_decoration2", 3);
		PlayerPrefs.SetInt("guard1", 1);
		PlayerPrefs.SetFloat("QtyGuards", 2);
		PlayerPrefs.SetInt("UpgradeLevelQtyGuards", 2);
		PlayerPrefs.SetInt("UpgradeLevelQtyLives", 2);
		Launch();
		Do("press ResetGame", "wait 0.5");
		Assert.Equal(0, Coins());
		Assert.Contains("Menu - Main/Label Highscore: 0", Show("UI Root/Menu - Main"));
		Assert.DoesNotContain("BottomDecoration1/Sprite", Show("Hotel/Floor1"));
		Assert.Contains("Popup - Tutorial/Label Message", Show("UI Root/Popup - Tutorial"));
		Do("press CloseTutorial", "press StoreMenu", "press GuardsMenu", "wait 0.1");
		// Guard [2] is on sale again at 3000, and the guard1 ownership pref is back to 0.
		Assert.Contains("[2]/Price/Label: 3000", Show(Guards + "[2]"));
		Assert.Equal(0, PlayerPrefs.GetInt("guard1"));
		Do("back", "press UpgradesMenu", "wait 0.1");
		// Each upgrade is back at its first level's price.
		Assert.Equal("QtyGuards/Price/Label: 1000 SpeedGuards/Price/Label: 1500 QtyLives/Price/Label: 2000", string.Join(" ", Regex.Matches(Show(Upgrades.TrimEnd('/')), @"\w+/Price/Label: \d+").Select(match => match.Value)));
		Do("back", "press DecorationsMenu", "press ButtonPopupOk", "tap Hotel/Floor1/BottomDecoration1");
		// The armchair is back on sale at 400 rather than in stock.
		Assert.Contains("002/Price/Label: 400", Show(Bottom + "002"));
		Do("press ClosePopupDecoration", "back", "back", "press StartGame", "wait 0.1");
		// No guard enters the run after the reset, though QtyGuards was 2 before it.
		Assert.DoesNotContain("Guard(Clone)", Show(""));
	}

	[Fact]
	public void TheBackKeyClosesMenusAndPopupsAndAsksBeforeQuitting() {
		Returning();
		// back from Upgrades returns to the store, the next back leaves the store, and back on the
		// main menu asks to confirm exiting.
		Do("press StoreMenu", "press UpgradesMenu", "back");
		Assert.NotEqual("", Show("UI Root/Menu - Store"));
		Do("back");
		Assert.Equal("", Show("UI Root/Menu - Store"));
		Do("back");
		Assert.Contains(Text("ConfirmExit"), Show("UI Root/Popup"));
		// back closes the exit question without quitting; Yes on it quits 0.6 seconds later,
		// printed as Quit and shown by isQuitting.
		Do("back");
		Assert.Equal("", Show("UI Root/Popup"));
		Assert.Contains("Quit", Do("back", "press ButtonPopupYes", "wait 0.6"));
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void AchievementsKeepTheirProgressAcrossLaunchesAndAreReset() {
		Returning();
		// Saved before: 100 of the 101 Cruellas caught and 4990 of the businessman's 5000 coins.
		PlayerPrefs.SetFloat("Achiev16", 100);
		PlayerPrefs.SetFloat("Achiev19", 4990);
		// Both runs use seed 1 and catch one Cruella worth 8 coins: Achiev16 stops at its goal of
		// 101, and Achiev19 goes 4990 + 8 = 4998, then 4998 + 8 is held at 5000.
		foreach (float businessman in new[] { 4998f, 5000f }) {
			Launch();
			Do("seed 1", "press StartGame");
			PlayUntil(() => GameManager.Instance.qtyRobbersCatch > 0);
			Do("wait 10");
			// Each run catches a Cruella and earns 8 coins, counted up to the goals.
			Assert.Equal(101f, PlayerPrefs.GetFloat("Achiev16"));
			Assert.Equal(businessman, PlayerPrefs.GetFloat("Achiev19"));
		}
		// ResetAchievements sets both saved counts back to 0.
		Do("press ResetAchievements");
		Assert.Equal(0f, PlayerPrefs.GetFloat("Achiev16"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Achiev19"));
	}

	[Fact]
	public void TheComebackAndRouletteRemindersAreScheduledOnTheDevice() {
		Program.Launch();
		// Notification 2 is scheduled 48 hours ahead soon after launch; the free spin schedules
		// notification 1 for 22 hours, the wait before the next free spin.
		Assert.Contains("Notification 2 in 48 h: Hotel Panic: " + Text("ComebackNotification") + "\n", Do("wait 2.5"));
		Assert.Equal("Notification 1 in 22 h: Hotel Panic: " + Text("RouletteNotification") + "\n", Do("press ButtonRoullete", "press ButtonSpinRouletteFree"));
		// Resetting cancels notification 2 and schedules it anew.
		Assert.Equal("Notification 2 cancelled\nNotification 2 in 48 h: Hotel Panic: " + Text("ComebackNotification") + "\n", Do("press ButtonOptions", "press ResetGame", "wait 0.5"));
	}

	[Fact]
	public void AdsAreAskedWhereTheCodeAsksAndRemovingAdsHidesItsButton() {
		Returning();
		// Chartboost.requests lists the ad calls made so far: on this start an interstitial is
		// cached and shown, and more apps are cached.
		Assert.Equal(new[] { "cacheInterstitial Default", "showInterstitial Default", "cacheMoreApps Default" }, Chartboost.requests);
		Do("press MoreGames");
		Assert.Equal("showMoreApps Default", Chartboost.requests.Last());
		// Quitting the first run shows no ad; quitting the second shows an interstitial.
		Assert.Equal("", Do("press StartGame", "press QuitPlay", "wait 0.6"));
		Assert.Equal("Ad: showInterstitial Default\n", Do("press StartGame", "press QuitPlay", "wait 0.6"));
		Do("press StoreMenu", "press CoinsMenu", "wait 0.1");
		// PayNextPurchase makes the next purchase succeed, so RemoveAds completes, its button is
		// hidden, and the next Launch makes no ad request.
		Unibiller.PayNextPurchase();
		Do("press RemoveAds");
		Assert.Contains(Text("PurchaseSuccessful"), Show("UI Root/Popup"));
		Assert.Equal("", Show(Coins_ + "Button Remove Ads"));
		Launch();
		Assert.Empty(Chartboost.requests);
	}
}
