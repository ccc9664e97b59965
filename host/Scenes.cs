// The game's two scenes, built from code as Unity would load them from the project: scene 0,
// the splash, and scene 1, the main scene, with the game's real components, every inspector
// field that the scripts read and every child that they look up. Art is only sprite names.
using UnityEngine;

/// <summary>
/// Register clears Application.levels and then adds the two builders in order, so SplashScene is
/// level 0 and MainScene is level 1. Calling Register again still leaves exactly these two levels.
/// </summary>
public static class Scenes {

	public static void Register() {
		Application.levels.Clear();
		Application.levels.Add(SplashScene);
		Application.levels.Add(MainScene);
	}

	static GameObject Go(string name, GameObject parent = null, bool active = true) {
		// Setting a parent keeps the world position, and a new object starts at the world origin.
		// So a plain child also ends up at the world origin, and the positioned overload below
		// then overwrites localPosition.
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		// The active state is set here, before any caller adds a component. A template made with
		// active false is therefore already inactive when its components are added.
		go.SetActive(active);
		return go;
	}

	static GameObject Go(string name, GameObject parent, float x, float y, float z) {
		GameObject go = Go(name, parent);
		// localPosition is set after parenting, so x, y and z are relative to the parent. For
		// example, a floor under the hotel at the origin sits at exactly the y that is passed in.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject parent, string name, bool active = true) where T : Component, new() {
		// The active flag applies to the new child object, not to the component. The component is
		// what gets returned.
		return Go(name, parent, active).AddComponent<T>();
	}

	static UILabel Label(GameObject parent, string name, string text, bool active = true) {
		UILabel label = Add<UILabel>(parent, name, active);
		label.text = text;
		return label;
	}

	// A label that shows the text of its key in the current language.
	static UILocalize Localized(GameObject parent, string name, string key, bool active = true) {
		// The text is filled in right away from Localization.Localize. The UILocalize key is
		// assigned only after the component has been added.
		UILocalize localize = Label(parent, name, Localization.Localize(key), active).gameObject.AddComponent<UILocalize>();
		localize.key = key;
		return localize;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName, bool active = true) {
		UISprite sprite = Add<UISprite>(parent, name, active);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// Pressing a button sends its message to GuiManager; its caption is a localized label.
	static GameObject Button(GameObject parent, string name, string key, bool active = true) {
		// The caption child is always named Label and is always active, whatever the button's own
		// flag. The caller gets back the button object, not its label.
		GameObject button = Go(name, parent, active);
		button.AddComponent<UIButton>();
		Localized(button, "Label", key);
		return button;
	}

	static Collider Box(GameObject go, float width, float height) {
		// The collider's depth is fixed at 0.2. Callers adjust center, isTrigger or enabled on the
		// collider that is returned.
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(width, height, 0.2f);
		return box;
	}

	// Moves from below to above its object while it plays, as the coin and life texts do.
	static GameObject Rising(GameObject parent, string name) {
		// The child is created inactive and its tween is disabled, so it neither shows nor moves
		// until game code turns both on. It travels from y 0.2 to y 0.5, which is 0.3 above its
		// start, at a constant z of -0.2.
		TweenPosition tween = Add<TweenPosition>(parent, name, false);
		tween.from = new Vector3(0, 0.2f, -0.2f);
		tween.to = new Vector3(0, 0.5f, -0.2f);
		tween.enabled = false;
		return tween.gameObject;
	}

	static void SplashScene() {
		// The Localization object is created before the Loading caption below, which fetches its
		// text through Localization.Localize.
		Localization localization = Go("Localization").AddComponent<Localization>();
		// Index 0 is English and index 1 is Portuguese. Resources.Load gives null for a missing
		// asset, which would leave a null entry.
		localization.languages = new TextAsset[] { (TextAsset)Resources.Load("English"), (TextAsset)Resources.Load("Portuguese") };
		Go("Ads Manager").AddComponent<AdsManager>();
		Go("Unibill Manager").AddComponent<UnibillManager>();
		GameObject loading = Go("Loading");
		loading.AddComponent<Loading>();
		Sprite(loading, "Sprite Splash", "splash");
		Localized(loading, "Label", "Loading");
	}

	/// <summary>
	/// Builds the playing level in this order: camera and input, managers, store data, the three
	/// hotel floors and their effects, the guest and robber tables, the templates that MainGame
	/// clones, and last the interface.
	/// </summary>
	static void MainScene() {
		// The camera sits 10 units back at y -0.46. That is the middle of the three floors, which
		// are placed at y -1.46, -0.46 and 0.54.
		GameObject cameraObject = Go("Main Camera", null, 0, -0.46f, -10);
		Camera camera = cameraObject.AddComponent<Camera>();
		// InputController is given the very Camera added just above.
		cameraObject.AddComponent<InputController>().gameCamera = camera;
		cameraObject.AddComponent<CursorAsignation>();
		Go("Achievement Manager").AddComponent<AchievementManager>();
		Go("Notification Manager").AddComponent<NotificationManager>();
		GameManager game = Go("Game Manager").AddComponent<GameManager>();
		// Each music clip is a new AudioClip with only its name set.
		game.musicMenu = new AudioClip { name = "Menu" };
		game.musicIngame = new AudioClip { name = "Ingame" };
		game.musicStore = new AudioClip { name = "Store" };
		game.musicBonusRound = new AudioClip { name = "BonusRound" };
		GuiManager gui = Go("Gui Manager").AddComponent<GuiManager>();
		MainGame main = Go("Main Game").AddComponent<MainGame>();
		StoreManager store = Go("Store Manager").AddComponent<StoreManager>();
		// StoreManager gets the items and guards data as TextAssets loaded by name from Resources.
		store.xmlItems = (TextAsset)Resources.Load("items");
		store.xmlGuards = (TextAsset)Resources.Load("guards");

		GameObject hotel = Go("Hotel");
		for (int i = 0; i < 3; i++) {
			// Floor number i + 1 goes into floorItems slot i, and the floors are one unit apart in
			// y.
			store.floorItems[i] = AddFloor(hotel, i + 1, -1.46f + i);
		}
		gui.smokeAnimator = Add<tk2dSpriteAnimator>(hotel, "Smoke");
		GameObject smokes = Go("Smokes Floor", hotel);
		// Besides the single Smoke animator, the array gets seven more animators, Smoke1 to
		// Smoke7, under Smokes Floor.
		gui.smokesFloorAnimator = new tk2dSpriteAnimator[7];
		for (int i = 0; i < 7; i++) {
			gui.smokesFloorAnimator[i] = Add<tk2dSpriteAnimator>(smokes, "Smoke" + (i + 1));
		}
		gui.painterRoller = Go("Painter Roller", hotel).transform;
		main.poolAvailableGuestWave = Go("Pool Guests Wave", hotel).transform;
		// The guest and robber tables hold plain objects rather than scene objects. Reputation
		// runs from 1 to 3, and Lady and Tourist share 1.
		main.HotelGuests = new HotelGuest[] {
			new HotelGuest { NameIdentifier = "Lady", Reputation = 1 }, new HotelGuest { NameIdentifier = "Tourist", Reputation = 1 },
			new HotelGuest { NameIdentifier = "Businessman", Reputation = 2 }, new HotelGuest { NameIdentifier = "Star", Reputation = 3 }
		};
		main.Robbers = new Robber[] {
			new Robber { NameIdentifier = "Thief", Reputation = 1 }, new Robber { NameIdentifier = "Burglar", Reputation = 2 },
			new Robber { NameIdentifier = "Cruella", Reputation = 3 }
		};

		// The guest template is root-level and inactive when FrameRunner.Prefab receives it, as is
		// the guard below.
		GameObject guest = Go("Guest Wave", null, false);
		guest.AddComponent<tk2dSprite>();
		guest.AddComponent<tk2dSpriteAnimator>();
		guest.AddComponent<GuestWave>();
		Box(guest, 0.3f, 0.6f);
		// Rising returns the moving child, so the text sits one level deeper, at Guest Wave/Earn
		// Coins/Text.
		Add<tk2dTextMesh>(Rising(guest, "Earn Coins"), "Text");
		main.guestPrefab = FrameRunner.Prefab(guest);
		GameObject guard = Go("Guard", null, false);
		guard.AddComponent<tk2dSprite>();
		guard.AddComponent<tk2dSpriteAnimator>();
		guard.AddComponent<Guard>();
		// The guard's 0.3 by 0.6 collider is a trigger, while the guest's collider of the same
		// size is not.
		Box(guard, 0.3f, 0.6f).isTrigger = true;
		main.guardPrefab = FrameRunner.Prefab(guard);
		// Unlike the guest and guard templates, Wave is created active.
		GameObject wave = Go("Wave");
		wave.AddComponent<Wave>();
		main.wavePrefab = FrameRunner.Prefab(wave);

		AddInterface(gui);
	}

	// A floor of the hotel: the decoration slots that the player taps while editing (each with
	// its sprite), the floor and the wallpaper, and four doors.
	static FloorItems AddFloor(GameObject hotel, int number, float y) {
		// Every slot below is placed relative to the floor object, which sits at x 0 and the given
		// y.
		GameObject floor = Go("Floor" + number, hotel, 0, y, 0);
		FloorItems items = floor.AddComponent<FloorItems>();
		items.floor = number;
		for (int i = 0; i < 3; i++) {
			// The bottom and middle slots sit at x = i - 1, that is -1, 0 and 1. Bottom slots are
			// at y -0.3 with colliders 0.3 high; middle slots are at y 0.05 with colliders 0.25
			// high.
			items.bottomDecorationSprites[i] = AddSlot(floor, "BottomDecoration" + (i + 1), i - 1, -0.3f, 0.3f);
			// Each animator is read back from the sprite's own object, where AddSlot added it.
			items.bottomDecorationAnimators[i] = items.bottomDecorationSprites[i].GetComponent<tk2dSpriteAnimator>();
			items.middleDecorationSprites[i] = AddSlot(floor, "MiddleDecoration" + (i + 1), i - 1, 0.05f, 0.25f);
			items.middleDecorationAnimators[i] = items.middleDecorationSprites[i].GetComponent<tk2dSpriteAnimator>();
		}
		// The one top slot is centred at x 0. Because AddSlot checks its name, its collider is 0.6
		// wide instead of 0.3.
		items.topDecorationSprite = AddSlot(floor, "TopDecoration", 0, 0.38f, 0.15f);
		items.topDecorationAnimator = items.topDecorationSprite.GetComponent<tk2dSpriteAnimator>();
		GameObject floorSlot = Go("FloorDecoration", floor, -2.2f, -0.47f, 0.1f);
		// The slot's origin is at x -2.2, but the collider centre is moved 2.2 to the right. That
		// puts the collider back at the floor's x 0, so its 4.6 width spans -2.3 to 2.3.
		Box(floorSlot, 4.6f, 0.06f).center = new Vector3(2.2f, 0, 0);
		// The floor sprite and carpet start inactive, as do both wallpaper sprites below.
		items.floorDecorationSprite = Add<tk2dTiledSprite>(floorSlot, "Sprite", false);
		items.carpet = Add<tk2dSprite>(floorSlot, "Carpet", false);
		GameObject wallSlot = Go("WallpaperDecoration", floor, -2.2f, 0.3f, 0.2f);
		// The offset (2.2, -0.3) brings the collider centre to the floor's own (0, 0), so its
		// height of 1 covers y -0.5 to 0.5.
		Box(wallSlot, 4.6f, 1f).center = new Vector3(2.2f, -0.3f, 0);
		items.wallpaperDecorationSprite = Add<tk2dTiledSprite>(wallSlot, "Sprite", false);
		items.wallpaperDecorationTempSprite = Add<tk2dTiledSprite>(wallSlot, "Temp Sprite", false);
		for (int i = 0; i < 4; i++) {
			// Doors sit at x = i - 1.5, that is -1.5, -0.5, 0.5 and 1.5. These fall between and
			// beside the decoration columns at -1, 0 and 1.
			AddDoor(floor, "Door" + (i + 1), i - 1.5f);
		}
		return items;
	}

	static tk2dSprite AddSlot(GameObject floor, string name, float x, float y, float height) {
		// The slot object is active and sits at z 0.05. The sprite that is returned is an inactive
		// child with a tk2dSpriteAnimator on the same object.
		GameObject slot = Go(name, floor, x, y, 0.05f);
		// Only the name TopDecoration widens the collider, so the name passed in decides the
		// width.
		Box(slot, name == "TopDecoration" ? 0.6f : 0.3f, height);
		tk2dSprite sprite = Add<tk2dSprite>(slot, "Sprite", false);
		sprite.gameObject.AddComponent<tk2dSpriteAnimator>();
		return sprite;
	}

	static void AddDoor(GameObject floor, string name, float x) {
		// Each door gets a Door component and the door sprite. It also gets a Guest child at z
		// -0.15 and two Rising children: the lost-life sprite and a coins text.
		GameObject door = Go(name, floor, x, 0, 0);
		door.AddComponent<Door>();
		Add<tk2dSprite>(door, "Door Front").SetSprite("door");
		GameObject guest = Go("Guest", door, 0, 0, -0.15f);
		guest.AddComponent<tk2dSprite>();
		guest.AddComponent<Guest>();
		// The guest's collider starts disabled and stays that way until code enables it.
		Box(guest, 0.3f, 0.6f).enabled = false;
		Rising(door, "Lost Life").AddComponent<tk2dSprite>().SetSprite("lost_life");
		Add<tk2dTextMesh>(Rising(door, "Earn Coins"), "Text");
	}

	// The interface: every menu and popup under one root, away from the hotel's colliders.
	static void AddInterface(GuiManager gui) {
		GameObject ui = Go("UI Root", null, 100, 100, 0);
		gui.panelGui = ui.AddComponent<UIPanel>();
		UISprite mask = Sprite(ui, "Background Mask", "mask");
		// The end-game mask starts at alpha 0.78. Its disabled TweenAlpha keeps the default from
		// value of 0 and targets 0.78, so playing it fades in from 0 to 0.78.
		mask.alpha = 0.78f;
		TweenAlpha maskTween = mask.gameObject.AddComponent<TweenAlpha>();
		maskTween.to = 0.78f;
		maskTween.enabled = false;
		gui.backgroundMaskEndGame = mask.gameObject;
		GameObject stars = Go("Stars", ui);
		for (int i = 0; i < 5; i++) {
			// The five stars fill gui.starsForeground at indices 0 to 4. Each is set to fillAmount
			// 0, so none shows until its fill is raised.
			gui.starsForeground[i] = Sprite(stars, "Star" + (i + 1), "star").gameObject;
			gui.starsForeground[i].GetComponent<UISprite>().fillAmount = 0;
		}
		// This array holds one coins label per screen that shows coins, filled in this order:
		// main, store, upgrades, guards, coins, decorations, roulette. It is handed to
		// gui.labelsCoins at the end.
		UILabel[] coins = new UILabel[7];

		gui.menuMain = Go("Menu - Main", ui);
		gui.spriteTitle = Sprite(gui.menuMain, "Sprite Title", "title").gameObject;
		gui.labelHighscore = Label(gui.menuMain, "Label Highscore", "0");
		gui.highscoreTransform = gui.labelHighscore.transform;
		coins[0] = Label(gui.menuMain, "Label Coins", "0");
		Button(gui.menuMain, "Button Play", "Play");
		Button(gui.menuMain, "Button Store", "Store");
		Button(gui.menuMain, "Button Options", "Options");
		Button(gui.menuMain, "Button Roulette", "Roulette");
		Button(gui.menuMain, "Button Help", "Help");
		// More Games starts hidden, and gui keeps the button object.
		gui.buttonMoreGames = Button(gui.menuMain, "Button More Games", "MoreGames", false);
		Button(gui.menuMain, "Button Leaderboards", "Leaderboards").AddComponent<PlatformDisable>().AndroidDisabled = true;

		gui.menuEndGame = Go("Menu - End Game", ui, false);
		gui.endGameObjects = Go("Objects", gui.menuEndGame);
		// The end-game objects start at scale zero. Their disabled TweenScale goes from the
		// default 0 to 1, and their TweenRotation goes from 180 degrees on z to 0. Played
		// together, the panel grows from nothing while turning half a turn into place.
		gui.endGameObjects.transform.localScale = Vector3.zero;
		gui.endGameObjects.AddComponent<TweenScale>().enabled = false;
		TweenRotation turn = gui.endGameObjects.AddComponent<TweenRotation>();
		turn.from = new Vector3(0, 0, 180);
		turn.enabled = false;
		gui.labelScoreEnd = Label(gui.endGameObjects, "Label Score", "0");
		gui.labelLevelEnd = Label(gui.endGameObjects, "Label Level", "1");
		gui.longestLevelEnd = Label(gui.endGameObjects, "Label Longest Level", "");
		gui.labelHighscoreEnd = Label(gui.endGameObjects, "Label Highscore", "0");
		// Both New Record labels use the NewRecord key and start hidden. gui keeps each object
		// separately, one for the score and one for the level.
		gui.labelNewrecordScore = Localized(gui.endGameObjects, "Label New Record Score", "NewRecord", false).gameObject;
		gui.labelNewrecordLevel = Localized(gui.endGameObjects, "Label New Record Level", "NewRecord", false).gameObject;
		gui.labelReasonToLose = Label(gui.endGameObjects, "Label Reason", "");
		// AnimateSumMoney sits on the same object as the Label Sum Money UILabel.
		gui.animateSumMoney = Label(gui.endGameObjects, "Label Sum Money", "").gameObject.AddComponent<AnimateSumMoney>();

		gui.menuInGame = Go("Menu - In Game", ui, false);
		gui.labelScore = Label(gui.menuInGame, "Label Score", "0");
		gui.labelLives = Label(gui.menuInGame, "Label Lives", "0");
		gui.labelMoney = Label(gui.menuInGame, "Label Money", "0");
		Button(gui.menuInGame, "Button Pause", "Pause");
		// Level is a hidden group inside the in-game menu that holds the background, sprite and
		// label for the level number.
		gui.level = Go("Level", gui.menuInGame, false);
		gui.spriteBackgroundLevel = Sprite(gui.level, "Sprite Background", "level_background");
		gui.spriteLevel = Sprite(gui.level, "Sprite Level", "level");
		gui.labelLevel = Label(gui.level, "Label Level", "");
		gui.spriteBonusRound = Sprite(gui.menuInGame, "Sprite Bonus Round", "bonus_round", false).gameObject;
		GameObject borders = Go("Border Warnings", gui.menuInGame);
		gui.borderWarnings = borders.AddComponent<BorderWarnings>();
		// The array order is left, top, right, bottom, so borders[0] is the left border.
		gui.borderWarnings.borders = new Transform[] { Go("Left", borders).transform, Go("Top", borders).transform, Go("Right", borders).transform, Go("Bottom", borders).transform };

		gui.menuPause = Go("Menu - Pause", ui, false);
		Localized(gui.menuPause, "Label", "Paused");
		Button(gui.menuPause, "Button Resume", "Resume");
		Button(gui.menuPause, "Button Restart", "Restart");
		Button(gui.menuPause, "Button Quit", "Quit");

		gui.menuStore = Go("Menu - Store", ui, false);
		coins[1] = Label(gui.menuStore, "Label Coins", "0");
		Button(gui.menuStore, "Button Decorations", "Decorations");
		Button(gui.menuStore, "Button Upgrades", "Upgrades");
		Button(gui.menuStore, "Button Guards", "Guards");
		Button(gui.menuStore, "Button Coins", "Coins");
		Button(gui.menuStore, "Button Back", "Back");

		gui.menuStore_Upgrades = Go("Menu - Upgrades", ui, false);
		coins[2] = Label(gui.menuStore_Upgrades, "Label Coins", "0");
		Button(gui.menuStore_Upgrades, "Button Back", "Back");
		// The upgrade buttons live in a Panel child that is itself created inactive.
		gui.menuStore_Upgrades_Panel = Go("Panel", gui.menuStore_Upgrades, false);
		// Each upgrade passes equal-length value and price arrays, one entry per level. For
		// example, the third QtyGuards level has value 3 and costs 4000, and the last SpeedGuards
		// level is 0.35 for 9000.
		AddUpgrade(gui.menuStore_Upgrades_Panel, "QtyGuards", new float[] { 1, 2, 3, 4, 5, 6 }, new int[] { 1000, 2000, 4000, 6000, 8000, 10000 });
		AddUpgrade(gui.menuStore_Upgrades_Panel, "SpeedGuards", new float[] { 0.05f, 0.1f, 0.2f, 0.35f }, new int[] { 1500, 3000, 6000, 9000 });
		AddUpgrade(gui.menuStore_Upgrades_Panel, "QtyLives", new float[] { 1, 2, 3, 4 }, new int[] { 2000, 4000, 8000, 12000 });

		gui.menuStore_Guards = Go("Menu - Guards", ui, false);
		coins[3] = Label(gui.menuStore_Guards, "Label Coins", "0");
		Button(gui.menuStore_Guards, "Button Back", "Back");
		gui.menuStore_Guards_Panel = Go("Panel", gui.menuStore_Guards, false);
		gui.menuStore_Guards_Grid = Go("Grid", gui.menuStore_Guards_Panel);

		gui.menuStore_Coins = Go("Menu - Coins", ui, false);
		coins[4] = Label(gui.menuStore_Coins, "Label Coins", "0");
		Button(gui.menuStore_Coins, "Button Back", "Back");
		gui.menuStore_Coins_Panel = Go("Panel", gui.menuStore_Coins, false);
		// Chest1 is the only chest with FacebookLike. Its quantity and price labels show the Like
		// and Free keys.
		GameObject like = Go("Chest1", gui.menuStore_Coins_Panel);
		like.AddComponent<UIButton>();
		FacebookLike facebookLike = like.AddComponent<FacebookLike>();
		facebookLike.labelQty = Localized(like, "Label Qty", "Like");
		facebookLike.labelPrice = Localized(like, "Label Price", "Free");
		// There are seven price slots. Indices 0 to 5 are the prices of Chest2 to Chest7, and
		// index 6 is the Remove Ads price.
		gui.labelsPrices = new UILabel[7];
		string[] amounts = { "20,000", "50,000", "160,000", "400,000", "1,500,000" };
		for (int i = 0; i < 6; i++) {
			GameObject chest = Go("Chest" + (i + 2), gui.menuStore_Coins_Panel);
			chest.AddComponent<UIButton>();
			// The guard keeps the lookup inside the five amounts: Chest2 gets 20,000 and so on up
			// to Chest6 at 1,500,000. Chest7, at i = 5, shows the DoubleCoins key instead.
			if (i < 5) {
				Label(chest, "Label Qty", amounts[i]);
			} else {
				Localized(chest, "Label Qty", "DoubleCoins");
			}
			gui.labelsPrices[i] = Label(chest, "Label Price", "");
		}
		gui.buttonRemoveAds = Button(gui.menuStore_Coins_Panel, "Button Remove Ads", "RemoveAds");
		// The Remove Ads price label is a child of that button, next to its caption Label.
		gui.labelsPrices[6] = Label(gui.buttonRemoveAds, "Label Price", "");
		Button(gui.menuStore_Coins_Panel, "Button Restore", "Restore");

		// Both fields point to the same object, so either one reaches this menu.
		gui.menuDecorations = gui.menuStore_Decorations = Go("Menu - Decorations", ui, false);
		// The corner anchors are plain objects with no component of their own.
		gui.buttonBackDecorationMenu = Button(Go("Anchor - TopLeft", gui.menuDecorations), "Button Back", "Back");
		gui.buttonViewHotel = Button(Go("Anchor - BottomLeft", gui.menuDecorations), "Button View Hotel", "ViewHotel");
		Sprite(Go("Anchor - BottomRight", gui.menuDecorations), "Sprite Title", "title", false);
		gui.buttonConfirmDecoration = Button(gui.menuDecorations, "Button Confirm", "Confirm", false);
		gui.buttonCancelDecoration = Button(gui.menuDecorations, "Button Cancel", "Cancel", false);
		// The coins group starts hidden, whereas the other coins labels sit directly in their
		// menus.
		gui.coinsDecorations = Go("Coins", gui.menuDecorations, false);
		coins[5] = Label(gui.coinsDecorations, "Label Coins", "0");
		gui.decorationScreen = Go("Decoration Screen", ui, false);
		gui.decorationScreen.AddComponent<DecorationScreen>();
		Localized(gui.decorationScreen, "Label", "TapDecoration");
		gui.popupItems = Go("Popup Items", ui, false);
		gui.buttonBackDecorations = Button(gui.popupItems, "Button Back Category", "Back", false);
		Button(gui.popupItems, "Button Close", "Close");
		// The item panel is a root-level sibling of Popup Items, not its child. It carries its own
		// UIPanel and UIDraggablePanel.
		gui.panelPopupItems = Go("Panel Popup Items", ui, false);
		gui.panelPopupItems.AddComponent<UIPanel>();
		gui.panelPopupItems.AddComponent<UIDraggablePanel>();
		gui.menuViewHotel = Go("Menu - View Hotel", ui, false);
		Button(gui.menuViewHotel, "Button Back", "Back");
		Button(gui.menuViewHotel, "Button Screenshot", "Screenshot");

		gui.menuOptions = Go("Menu - Options", ui, false);
		// Sound and Music pass float as CheckToggle's type, and Vibrate passes int.
		AddToggle(gui.menuOptions, "Sound", "float");
		AddToggle(gui.menuOptions, "Music", "float");
		AddToggle(gui.menuOptions, "Vibrate", "int");
		GameObject language = Go("Button Language", gui.menuOptions);
		language.AddComponent<UIButton>();
		// The language button's label starts on the English key and carries UILabel, UILocalize
		// and LoadLanguage on one object.
		Localized(language, "Label", "English").gameObject.AddComponent<LoadLanguage>();
		Button(gui.menuOptions, "Button Credits", "Credits");
		Button(gui.menuOptions, "Button Support", "Support");
		Button(gui.menuOptions, "Button Facebook", "Facebook");
		Button(gui.menuOptions, "Button Reset Game", "ResetGame");
		Button(gui.menuOptions, "Button Reset Achievements", "ResetAchievements");
		Button(gui.menuOptions, "Button Back", "Back");
		gui.menuCredits = Go("Menu - Credits", ui, false);
		Localized(gui.menuCredits, "Label", "CreditsText");
		Button(gui.menuCredits, "Button Close", "Close");

		gui.popupRateMenu = Go("Popup - Rate", ui, false);
		Localized(gui.popupRateMenu, "Label", "RateMessage");
		Button(gui.popupRateMenu, "Button Rate", "Rate");
		Button(gui.popupRateMenu, "Button No", "NoThanks");
		Button(gui.popupRateMenu, "Button Later", "RemindLater");
		gui.popupRedirectDecoration = Go("Popup - Redirect Decoration", ui, false);
		Localized(gui.popupRedirectDecoration, "Label", "RedirectDecoration");
		Button(gui.popupRedirectDecoration, "Button Yes", "Yes");
		Button(gui.popupRedirectDecoration, "Button No", "No");

		gui.menuRoulette = Go("Menu - Roullete", ui, false);
		coins[6] = Label(gui.menuRoulette, "Label Coins", "0");
		// gui.roulette is the wheel sprite's transform, and RouletteSound sits on the same object.
		gui.roulette = Sprite(gui.menuRoulette, "Roulette", "roulette").transform;
		gui.roulette.gameObject.AddComponent<RouletteSound>();
		// Both spin buttons start hidden.
		Button(gui.menuRoulette, "Free Spin", "FreeSpin", false);
		Button(gui.menuRoulette, "Paid Spin", "PaidSpin", false);
		Button(gui.menuRoulette, "Button Close", "Close");
		// The item-earned popup is a child of the roulette menu, so it is never shown while that
		// menu is hidden.
		gui.popupItemEarned = Go("Popup Item Earned", gui.menuRoulette, false);
		UISprite earnedMask = Sprite(gui.popupItemEarned, "Sprite Background Mask", "mask");
		// This mask starts fully transparent. Its disabled TweenAlpha goes from the default 0 to
		// 0.78.
		earnedMask.alpha = 0;
		TweenAlpha earnedMaskTween = earnedMask.gameObject.AddComponent<TweenAlpha>();
		earnedMaskTween.to = 0.78f;
		earnedMaskTween.enabled = false;
		GameObject earned = Go("Objects", gui.popupItemEarned);
		// As on the end-game screen, these objects start at scale zero, with a disabled TweenScale
		// up to full size.
		earned.transform.localScale = Vector3.zero;
		earned.AddComponent<TweenScale>().enabled = false;
		gui.labelCoinsEarned = Label(earned, "Label Coins Earned", "", false);
		gui.spriteItemEarned = Sprite(earned, "Sprite Item Earned", "", false);
		gui.spriteCoinsEarned = Sprite(earned, "Sprite Coins Earned", "coins", false).gameObject;
		Button(earned, "Button Ok", "Ok");

		// The tutorial's fields are assigned after AddComponent, using children built under its
		// own object.
		PopupTutorial tutorial = Go("Popup - Tutorial", ui, false).AddComponent<PopupTutorial>();
		tutorial.labelMessage = Label(tutorial.gameObject, "Label Message", "");
		tutorial.buttonPrevious = Button(tutorial.gameObject, "Button Previous", "Previous");
		tutorial.buttonNext = Button(tutorial.gameObject, "Button Next", "Next");
		tutorial.buttonOk = Button(tutorial.gameObject, "Button Ok", "Ok");
		gui.popupTutorial = tutorial;

		Popup popup = Go("Popup", ui, false).AddComponent<Popup>();
		popup.labelMessage = Label(popup.gameObject, "Label Message", "");
		// The popup background is a 10 by 10 collider that starts disabled.
		popup.popupBackground = Box(Go("Background", popup.gameObject), 10, 10);
		popup.popupBackground.enabled = false;
		// The Ok button and the Yes/No group both start hidden.
		popup.buttonOk = Button(popup.gameObject, "Button Ok", "Ok", false);
		popup.buttonYesNo = Go("Buttons Yes No", popup.gameObject, false);
		Button(popup.buttonYesNo, "Button Yes", "Yes");
		Button(popup.buttonYesNo, "Button No", "No");
		gui.popup = popup;

		gui.spriteQuit = Sprite(ui, "Sprite Quit", "quit", false).gameObject;
		gui.logLabel = Label(ui, "Label Log", "");
		gui.buttonChartboost = Button(ui, "Button Chartboost", "Close", false);
		// The array is assigned only after all seven entries are filled.
		gui.labelsCoins = coins;

		// The item template is root-level and inactive. Price and Qty each wrap a Label inside a
		// hidden group.
		GameObject item = Go("Item", null, false);
		item.AddComponent<UIButton>();
		item.AddComponent<ItemButton>();
		Sprite(item, "Icon", "");
		Sprite(item, "Icon Foreground", "", false);
		Sprite(item, "Animated", "animated", false);
		Label(Go("Price", item, false), "Label", "");
		Label(Go("Qty", item, false), "Label", "");
		Localized(item, "Equiped", "Equiped", false);
		gui.itemObj = FrameRunner.Prefab(item);
		GameObject category = Go("Category", null, false);
		category.AddComponent<UIButton>();
		category.AddComponent<CategoryButton>();
		Sprite(category, "Icon", "");
		Label(category, "Label Name", "");
		Sprite(category, "Icon Foreground", "", false);
		gui.itemCategoryObj = FrameRunner.Prefab(category);
		// Grid is created active, unlike the Item and Category templates, and holds both
		// PopupItems and PopupCategoryItems.
		GameObject grid = Go("Grid");
		grid.AddComponent<PopupItems>();
		grid.AddComponent<PopupCategoryItems>();
		gui.gridItems = FrameRunner.Prefab(grid);
		GameObject guardButton = Go("Guard Button", null, false);
		guardButton.AddComponent<UIButton>();
		GuardButton button = guardButton.AddComponent<GuardButton>();
		// Localized returns the UILocalize, so GetComponent fetches the UILabel on the same
		// object.
		button.labelTitle = Localized(guardButton, "Label Title", "").GetComponent<UILabel>();
		button.labelDescription = Localized(guardButton, "Label Description", "").GetComponent<UILabel>();
		button.icon = Sprite(guardButton, "Icon", "");
		button.priceObj = Go("Price", guardButton);
		button.labelPrice = Label(button.priceObj, "Label", "");
		// The Equiped and Owned markers both start hidden.
		button.equipedObj = Localized(guardButton, "Equiped", "Equiped", false).gameObject;
		button.ownedObj = Localized(guardButton, "Owned", "Owned", false).gameObject;
		gui.guardButton = FrameRunner.Prefab(guardButton);
	}

	static void AddUpgrade(GameObject panel, string id, float[] values, int[] prices) {
		// The button object's name and the Upgrade's id are the same string.
		GameObject go = Go(id, panel);
		go.AddComponent<UIButton>();
		Upgrade upgrade = go.AddComponent<Upgrade>();
		upgrade.id = id;
		upgrade.levelValue = values;
		upgrade.levelPrice = prices;
		upgrade.changeDecription = true;
		upgrade.labelTitle = Localized(go, "Label Title", "");
		upgrade.labelDescription = Localized(go, "Label Description", "");
		upgrade.priceObj = Go("Price", go);
		upgrade.labelPrice = Label(upgrade.priceObj, "Label", "");
		upgrade.sliderLevel = Go("Slider", go).AddComponent<UISlider>();
		// The slider's foreground is the bar sprite on its child named Foreground.
		upgrade.sliderLevel.foreground = Sprite(upgrade.sliderLevel.gameObject, "Foreground", "bar");
	}

	// An options toggle: its checkmark shows while it is on; CheckToggle reads its saved value
	// under the toggle's name.
	static void AddToggle(GameObject parent, string name, string type) {
		// Button uses the toggle's name as its caption key, so the Sound toggle shows the Sound
		// text.
		GameObject toggle = Button(parent, name, name);
		toggle.AddComponent<UIToggle>().activeSprite = Sprite(toggle, "Checkmark", "checkmark");
		toggle.AddComponent<CheckToggle>().type = type;
	}
}
