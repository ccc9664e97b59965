using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using ChartboostSDK;
using Unibill;
public class GuiManager : MonoBehaviour {
	
	private static GuiManager instance;
	
	public static GuiManager Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.LogError("GuiManager script instance does not exist");
			}		
			return instance;
		}
	}
	
	//Game Objects//
	public GameObject activeMenu;
		//HUD//
		public UILabel labelScore;
		public UILabel labelLives;
		public UILabel labelMoney;
		public UILabel labelLevel;
		public UISprite spriteLevel;
		public UISprite spriteBackgroundLevel;
		public GameObject level;
		
		
		//End Game Menu//
		public UILabel labelScoreEnd;
		public UILabel longestLevelEnd;
		public UILabel labelLevelEnd;
		public GameObject labelNewrecordLevel;
		public GameObject labelNewrecordScore;
		public UILabel labelHighscoreEnd;
		public GameObject[] starsForeground =  new GameObject[5];
		public GameObject endGameObjects;
		public GameObject backgroundMaskEndGame;
		public UILabel labelReasonToLose;
		public AnimateSumMoney animateSumMoney;
		private bool canStartGame = true;

		//Main Menu//
		public UILabel labelHighscore;
		public GameObject spriteTitle;
		public Transform highscoreTransform;
	public GameObject menuMain;
	public GameObject menuEndGame;
	public GameObject menuInGame;
		public GameObject menuPause;
	public GameObject menuStore;
public GameObject menuStore_Decorations;
		public GameObject menuStore_Upgrades;
		public GameObject menuStore_Guards;
		public GameObject menuStore_Coins;
		public GameObject menuStore_Header;
		public GameObject menuStore_Guards_Panel;
		public GameObject menuStore_Guards_Grid;
		public GameObject menuStore_Upgrades_Panel;
		public GameObject menuStore_Coins_Panel;
	public GameObject menuOptions;
	public GameObject menuCredits;
	public GameObject menuViewHotel;

		public GameObject decorationScreen;
		public GameObject popupRateMenu;
		public GameObject popupRedirectDecoration;
		

		public GameObject popupItems;
		public GameObject gridItems;

		public GameObject menuDecorations;

		public GameObject panelPopupItems;

		public UILabel[] labelsCoins;

		private GameObject popupBottomDecoration;
		private GameObject popupMiddleDecoration;
		private GameObject popupTopDecoration;
		private GameObject popupFloorDecoration;
		private GameObject popupWallpaperDecoration;

		public GameObject itemObj;
		public GameObject itemCategoryObj;
		public Popup popup;

		public PopupTutorial popupTutorial;

		public GameObject guardButton;
		public GameObject buttonBackDecorations;
		public GameObject buttonBackDecorationMenu;
		public GameObject buttonViewHotel;
		public BorderWarnings borderWarnings;
		public GameObject spriteBonusRound;
		public UIPanel panelGui;
		public GameObject spriteQuit;

		public UILabel logLabel;

		public GameObject buttonRemoveAds;

		//Smoke Animator//
		public tk2dSpriteAnimator smokeAnimator;
		public tk2dSpriteAnimator[] smokesFloorAnimator;
		public Transform painterRoller;
		public GameObject buttonCancelDecoration;
		public GameObject buttonConfirmDecoration;
		public GameObject coinsDecorations;

		//Roulette
		public Transform roulette;
		public GameObject menuRoulette;
		public GameObject popupItemEarned;
		public UILabel labelCoinsEarned;
		public UISprite spriteItemEarned;
		public GameObject spriteCoinsEarned;
		public GameObject buttonChartboost;
		public GameObject buttonMoreGames;

		//Editing Decorations//
		private string currentEditingItem;
		private int currentEditingItemIndex;
		private int currentEditingFloor;

		public GameObject activePopupDecorations;
		public bool popupDecorationOpened = false;
		private Item selectedItem;
		private ItemButton selectedItemButton;

		List<GameObject> popupsWallpaperDecoration = new List<GameObject>();
		List<GameObject> popupsFloorDecoration = new List<GameObject>();
		private GameObject activeCategory;

		//Guards//
		private GuardItem selectedGuard;
		private GuardButton selectedGuardButton;
		public GuardButton lastGuardButtonEquiped;


		//Upgrades//
		private Upgrade selectedUpgrade;


		//Cache
		private float[] roulettePositions = new float[]{15.0f,45.0f,75.0f,105.0f,135.0f,165.0f,195.0f,225.0f,255.0f,285.0f,315.0f,345.0f};
		private int[] probabilidades = new int[]{2,15,4,5,4,15,3,15,14,15,4,4};
		public ItemButton lastEquipedItem;
		private bool changedLanguage = false;
		public bool quiting = false;
		private bool clicked = false;
		private bool earned = false;
		public UILabel[] labelsPrices;
		private bool pricesSet = false;

		//Roulette//
		private bool rouletteRunning = false;
		private float roulettePosition;
		private int indexPrize;
		//END//
	
	void Awake () {
		for(int i = 1; i < probabilidades.Length; i++){
			probabilidades[i] = probabilidades[i-1] + probabilidades[i];
		}
		ScreenshotManager.ScreenshotFinishedSaving += FinishedSaving;
		instance = this;	
		activeMenu = menuMain;
	}

	void OnDestroy () {
		ScreenshotManager.ScreenshotFinishedSaving -= FinishedSaving;
	}

	void Start () {
		if(Unibiller.Initialised){
			Instance.SetPrices();
		}
	}

	//BUTTONS//
	public void ButtonDecoration(string floor, string itemType){
		currentEditingFloor = int.Parse(floor);
		currentEditingItem = itemType;
		Debug.Log("CONVERTEU? " + int.TryParse(currentEditingItem[currentEditingItem.Length-1].ToString(),out currentEditingItemIndex));

		if(!int.TryParse(currentEditingItem[currentEditingItem.Length-1].ToString(),out currentEditingItemIndex)){
			currentEditingItemIndex = 1;
		}
		OpenPopupDecorations(itemType[0].ToString());

	}

	public void ButtonPause(){
		if(!MainGame.Instance.endGame){
			MainGame.Instance.paused = true;
			menuPause.SetActive(true);
			Time.timeScale = 0;
			activeMenu = menuPause;
		}
	}
	
	public void ResumePlay(){
		MainGame.Instance.paused = false;
		Time.timeScale = 1;
		menuPause.SetActive(false);
		activeMenu = menuInGame;
	}
	
	public void QuitPlay(){
		GoogleAnalytics.LogScreen("MainMenu");
		SoundManager.StopSFX();
		spriteBonusRound.SetActive(false);
		backgroundMaskEndGame.GetComponent<UISprite>().color = new Color(1,1,1,0.78f);
		GameManager.Instance.musicPitch = 1f;
		SoundManager.SetPitchMusic(1f);
		SoundManager.Play(GameManager.Instance.musicMenu, true);
		StopCoroutine("AnimateWave");
		StopCoroutine("AnimateChangeLevel");
		StopCoroutine("DelayEndGame");
		StopAllCoroutines();
		level.SetActive(false);
		MainGame.Instance.FinishGame();
		spriteTitle.SetActive(true);
		menuMain.SetActive(true);
		menuInGame.SetActive(false);
		menuPause.SetActive(false);
		activeMenu = menuMain;
		canStartGame = true;
		if(GameManager.Instance.ads){
			if(GameManager.Instance.qtyJogadas%2 == 0){
				AdsManager.Instance.ShowInterstitialDelay(0.5f);
			}
		}
		if(!GameManager.Instance.rated && GameManager.Instance.QtyPlays >= 4){
			Instance.popupRateMenu.SetActive(true);
		}
	}
		
	public void RestartPlay(){
		SoundManager.StopSFX();
		spriteBonusRound.SetActive(false);
		SoundManager.PlayImmediately(GameManager.Instance.musicIngame, true);
		
		StopCoroutine("AnimateWave");
		StopCoroutine("AnimateChangeLevel");
		StopCoroutine("DelayEndGame");
		StopAllCoroutines();
		MainGame.Instance.FinishGame();
		menuPause.SetActive(false);
		level.SetActive(false);
		canStartGame = true;
		MainGame.Instance.StartGame();
	}

	private IEnumerator DelayRestart(){
		yield return new WaitForSeconds(1f);
		MainGame.Instance.StartGame();
	}
	
	public void RestartScene(){
		Application.LoadLevel(0);
	}

	public void PlayAgain(){
		MainGame.Instance.PlayAgain();
	}
	
	public void StartGame(){
		if(canStartGame){
			GoogleAnalytics.LogScreen("Playing");
			spriteBonusRound.SetActive(false);
			menuEndGame.SetActive(false);
			menuMain.SetActive(false);
			menuInGame.SetActive(true);
			MainGame.Instance.StartGame();
		}
	}
	public void MoreGames(){
		Chartboost.showMoreApps(CBLocation.Default);
	}
	
	public void StoreMenu(){
		backgroundMaskEndGame.GetComponent<UISprite>().color = new Color(1,1,1,0);
		menuEndGame.SetActive(false);
		menuMain.SetActive(false);
		menuStore.SetActive(true);
		activeMenu = menuStore;
	}
	
	public void DecorationsMenu(){
		buttonConfirmDecoration.SetActive(false);
		buttonCancelDecoration.SetActive(false);
		buttonBackDecorationMenu.SetActive(true);
		buttonViewHotel.SetActive(true);

		if(GameManager.Instance.enterDecoration == false){
			popup.SetPopupOk("MessageDecoration");
			PlayerPrefs.SetInt("EnterDecoration", 1);
			GameManager.Instance.enterDecoration = true;

		}
		GoogleAnalytics.LogScreen("Decorations");
		SoundManager.Play(GameManager.Instance.musicStore, true);
		MainGame.Instance.editingHotel = true;
		menuStore.SetActive(false);
		menuStore_Decorations.SetActive(true);
		decorationScreen.SetActive(true);
		
		activeMenu = menuDecorations;
	}
	public void OpenDecorationsMenuFromMainMenu(){
		activeMenu.SetActive(false);
		popupRedirectDecoration.SetActive(false);
		backgroundMaskEndGame.GetComponent<UISprite>().color = new Color(1,1,1,0);
		menuEndGame.SetActive(false);
		menuMain.SetActive(false);
		
		if(GameManager.Instance.enterDecoration == false){
			popup.SetPopupOk("MessageDecoration");
			PlayerPrefs.SetInt("EnterDecoration", 1);
			GameManager.Instance.enterDecoration = true;			
		}
		GoogleAnalytics.LogScreen("Decorations");
		SoundManager.Play(GameManager.Instance.musicStore, true);
		MainGame.Instance.editingHotel = true;
		menuStore.SetActive(false);
		menuStore_Decorations.SetActive(true);
		decorationScreen.SetActive(true);
		
		activeMenu = menuDecorations;
	}
	
	public void GuardsMenu(){
		menuStore.SetActive(false);
		menuStore_Guards.SetActive(true);
		menuStore_Guards_Panel.SetActive(true);
		activeMenu = menuStore_Guards;
	}
		
	public void UpgradesMenu(){
		menuStore.SetActive(false);
		menuStore_Upgrades.SetActive(true);
		menuStore_Upgrades_Panel.SetActive(true);
		activeMenu = menuStore_Upgrades;
	}

	public void CoinsMenu(){
		
		if(!Unibiller.Initialised){
			Unibiller.onBillerReady += (state) => { 
				if(state == UnibillState.SUCCESS){
					SetPrices();
				}
			};  
			Unibiller.Initialise();
		}
		if(!pricesSet){
			SetPrices();
		}
		menuStore.SetActive(false);
		menuStore_Coins.SetActive(true);
		menuStore_Coins_Panel.SetActive(true);
		activeMenu = menuStore_Coins;
	}
	
	public void OpenPopupDecorations(string popupId){
		buttonBackDecorations.SetActive(false);
		popupDecorationOpened = true;
		popupItems.SetActive(true);
		int categoryNameIndex = 1;

		switch(popupId){
		case "B":
			popupBottomDecoration.SetActive(true);
			activePopupDecorations = popupBottomDecoration;
			activeMenu = popupBottomDecoration;
			CheckEquipedItem(popupBottomDecoration, StoreManager.Instance.floorItems[currentEditingFloor-1].bottomDecorationEquiped[currentEditingItemIndex-1]);
			break;
		case "M":
			popupMiddleDecoration.SetActive(true);
			activePopupDecorations = popupMiddleDecoration;
			activeMenu = popupMiddleDecoration;
			CheckEquipedItem(popupMiddleDecoration,StoreManager.Instance.floorItems[currentEditingFloor-1].middleDecorationEquiped[currentEditingItemIndex-1]);
			break;
		case "T":
			popupTopDecoration.SetActive(true);
			activePopupDecorations = popupTopDecoration;
			activeMenu = popupTopDecoration;
			CheckEquipedItem(popupTopDecoration,StoreManager.Instance.floorItems[currentEditingFloor-1].topDecorationEquiped);
			break;
		case "F":
			popupFloorDecoration.SetActive(true);
			activePopupDecorations = popupFloorDecoration;
			activeMenu = popupFloorDecoration;
			categoryNameIndex = 1;
			if(changedLanguage){			
				foreach(GameObject category in popupFloorDecoration.GetComponent<PopupCategoryItems>().itemCategoryButtons){
					category.transform.FindChild("Label Name").GetComponent<UILabel>().text = Localization.Localize("Type") + " " + categoryNameIndex;
					categoryNameIndex ++;
				}
				changedLanguage = false;
			}
			break;
		case "W":
			popupWallpaperDecoration.SetActive(true);
			activePopupDecorations = popupWallpaperDecoration;
			activeMenu = popupWallpaperDecoration;
			categoryNameIndex = 1;
			if(changedLanguage){				
				foreach(GameObject category in popupWallpaperDecoration.GetComponent<PopupCategoryItems>().itemCategoryButtons){
					category.transform.FindChild("Label Name").GetComponent<UILabel>().text = Localization.Localize("Type") + " " + categoryNameIndex;
					categoryNameIndex ++;
				}
				changedLanguage = false;
			}
			break;
		}
		panelPopupItems.SetActive(true);
		panelPopupItems.GetComponent<UIDraggablePanel>().ResetPosition();
	}
	
	public void ClosePopupDecoration(){
		if(activePopupDecorations != null){
			activePopupDecorations.SetActive(false);
		}
		panelPopupItems.SetActive(false);		
		popupItems.SetActive(false);
		popupDecorationOpened = false;
		activeMenu = menuDecorations;
	}
	
	public void CloseStore(){
		GoogleAnalytics.LogScreen("MainMenu");
		backgroundMaskEndGame.GetComponent<UISprite>().color = new Color(1,1,1,0.78f);
		spriteTitle.SetActive(true);
		menuStore.SetActive(false);
		menuMain.SetActive(true);
		MainGame.Instance.editingHotel = false;
		activeMenu = menuMain;
	}
	
	public void BackToStoreMenu(){
		if(activeMenu == menuStore_Upgrades){
			if(GameManager.Instance.qtyGuards >= 4 && GameManager.Instance.equippedGuard == "guard3"){
				AchievementManager.Instance.SetCompleteAchievement("zombie");
			}
			if(GameManager.Instance.qtyGuards >= 6){
				AchievementManager.Instance.SetCompleteAchievement("donuts");
			}

			if(PlayerPrefs.GetFloat("SpeedGuards") >= 0.35f){
				AchievementManager.Instance.SetCompleteAchievement("coffee");
			}
			
			if((int)PlayerPrefs.GetFloat("QtyLives") >= 4){
				AchievementManager.Instance.SetCompleteAchievement("apology");
			}
		}

		SoundManager.Play(GameManager.Instance.musicMenu, true);
		if(activeMenu == menuDecorations){
			decorationScreen.SetActive(false);
			ClosePopupDecoration();
			MainGame.Instance.editingHotel = false;
			GameManager.Instance.CheckPortalAchievement();
		}
		else if(activeMenu == menuStore_Guards){
			menuStore_Guards_Panel.SetActive(false);
		}
		else if(activeMenu == menuStore_Upgrades){
			menuStore_Upgrades_Panel.SetActive(false);
		}
		else if(activeMenu == menuStore_Coins){
			menuStore_Coins_Panel.SetActive(false);
		}
		Debug.Log("BACKKKKK");

		if(activeMenu!=null)
			activeMenu.SetActive(false);
		menuStore.SetActive(true);
		ClosePopupDecoration();
		activeMenu = menuStore;
	}

	void DecreasceSpeed(){
		if(Time.timeScale > 0){
			Time.timeScale -= 1;
		}
	}

	void IncreasceSpeed(){
		Time.timeScale += 1;
	}

	void ResetLevelAnimation(){
		level.transform.localPosition = new Vector3(0,20,0);
		spriteLevel.color = new Color(0,0,0,0);
		spriteBackgroundLevel.color = new Color(0,0,0,0);
		labelLevel.color = new Color(0,0,0,0);
	}

	void LevelAnimationFadeIn(){
		HOTween.To(labelLevel, 1f, new TweenParms().Prop("color", new Color(0,0,0,1)));
		HOTween.To(spriteLevel, 1f, new TweenParms().Prop("color", new Color(1,1,1,1)));
		HOTween.To(spriteBackgroundLevel, 1f, new TweenParms().Prop("color", new Color(1,1,1,0.5f)));
		HOTween.To(level.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0,70,0)));
	}

	void LevelAnimationFadeOut(){
		HOTween.To(labelLevel, 0.25f, new TweenParms().Prop("color", new Color(0,0,0,0)));
		HOTween.To(spriteLevel, 0.25f, new TweenParms().Prop("color", new Color(1,1,1,0)));
		HOTween.To(spriteBackgroundLevel, 0.25f, new TweenParms().Prop("color", new Color(1,1,1,0)));
	}

	IEnumerator AnimateChangeLevel(){
		
		SoundManager.StopSFX();
		GameManager.Instance.musicPitch += 0.01f;
		SoundManager.SetPitchMusic(GameManager.Instance.musicPitch);
		
		spriteBonusRound.SetActive(false);
		GameManager.Instance.Level++;
		ResetLevelAnimation();
		labelLevel.text = Localization.Localize("Level") + " " + GameManager.Instance.Level;
		yield return new WaitForSeconds(0.1f);
		level.SetActive(true);
		LevelAnimationFadeIn();
		yield return new WaitForSeconds(1.6f);
		LevelAnimationFadeOut();
		yield return new WaitForSeconds(0.25f);
		level.SetActive(false);
		MainGame.Instance.IncreasceOpenDoorRate();
	}
	
	IEnumerator AnimateWave(){
		MainGame.Instance.FadeOutGuards();
		SoundManager.PlaySFX(GameManager.Instance.gameObject, SoundManager.Load("Alarm1"),true, GameManager.Instance.music, float.MaxValue, float.MaxValue, null, SoundDuckingSetting.DoNotDuck);
		spriteBonusRound.SetActive(true);
		ResetLevelAnimation();
		labelLevel.text = Localization.Localize("BonusRound");
		yield return new WaitForSeconds(0.5f);
		level.SetActive(true);
		LevelAnimationFadeIn();
		yield return new WaitForSeconds(2f);
		LevelAnimationFadeOut();
		yield return new WaitForSeconds(1.6f);
		level.SetActive(false);
		Debug.Log("NEWWWWW WAVEEEEEEE");
		MainGame.Instance.NewWave(Random.Range(1, 4));
	}
	
	public void WaveTest(){
		MainGame.Instance.NewWave(3);
	}
	
	public void EndGame(){
		SoundManager.Play(GameManager.Instance.musicMenu, true);
		StopCoroutine("AnimateWave");
		StopCoroutine("AnimateChangeLevel");
		if(GameManager.Instance.CheckScoreRecord()){
			labelNewrecordScore.SetActive(true);
		}else{
			labelNewrecordScore.SetActive(false);
		}
		
		if(GameManager.Instance.CheckLevelRecord()){
			labelNewrecordLevel.SetActive(true);
		}else{
			labelNewrecordLevel.SetActive(false);
		}
		
		labelReasonToLose.text = Localization.Localize(GameManager.Instance.lastEvent);
		labelHighscore.text = GameManager.Instance.highscore.ToString();
		labelHighscoreEnd.text = GameManager.Instance.highscore.ToString();
		longestLevelEnd.text = string.Format(Localization.Localize("LongestFormat"), GameManager.Instance.longestLevel);
		spriteTitle.SetActive(false);
		canStartGame = false;
		StartCoroutine(DelayEndGame());
	}
	
	private IEnumerator DelayEndGame(){
		UITweener.Begin<TweenAlpha>(backgroundMaskEndGame, 1.5f);
		yield return new WaitForSeconds(2f);
		MainGame.Instance.FinishGame();
		menuInGame.SetActive(false);
		menuMain.SetActive(true);
		labelScoreEnd.text  = GameManager.Instance.Score.ToString();
		labelLevelEnd.text  = GameManager.Instance.Level.ToString();
		menuEndGame.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		UITweener.Begin<TweenRotation>(endGameObjects, 0.5f);
		UITweener.Begin<TweenScale>(endGameObjects, 0.5f);
		yield return new WaitForSeconds(1f);
		canStartGame = true;
		activeMenu = menuMain;
		if(GameManager.Instance.ads && !GameManager.Instance.firstPlay){
			if(GameManager.Instance.qtyJogadas%2 == 0){
				Chartboost.showInterstitial(CBLocation.Default);
			}
		}
		if(!GameManager.Instance.rated && GameManager.Instance.QtyPlays >= 4){
			Instance.popupRateMenu.SetActive(true);
		}
		GoogleAnalytics.LogScreen("MainMenu");
		if(GameManager.Instance.firstPlay && !GameManager.Instance.displayedPopupDecoration){
			canStartGame = false;
			yield return new WaitForSeconds(1f);
			GameManager.Instance.TotalMoney += 2000;
			popupRedirectDecoration.SetActive(true);
			canStartGame = true;
			PlayerPrefs.SetInt("DisplayedPopupDecoration", 1);
			GameManager.Instance.displayedPopupDecoration = true;
		}
	}
	
	//GUI METHODS//************************************************************
	public void SetStorePopups(){
		CreatePopup(ref popupBottomDecoration, StoreManager.Instance.bottomDecorationItems,"Popup bottom decoration");
		CreatePopup(ref popupMiddleDecoration, StoreManager.Instance.middleDecorationItems,"Popup middle decoration");
		CreatePopup(ref popupTopDecoration, StoreManager.Instance.topDecorationItems,"Popup top decoration");
		CreatePopupCategories(ref popupFloorDecoration, ref popupsFloorDecoration,StoreManager.Instance.floorDecorationItems,"Popup floor decoration");
		CreatePopupCategories(ref popupWallpaperDecoration, ref popupsWallpaperDecoration,StoreManager.Instance.wallpaperDecorationItems,"Popup wallpaper decoration");

		CreateGuards();

		UISprite spriteCarpetDefault = popupFloorDecoration.transform.FindChild("005/Icon Foreground").GetComponent<UISprite>();
		spriteCarpetDefault.spriteName = "carpet_1";
		spriteCarpetDefault.gameObject.SetActive(true);
	}
	
	public void ButtonItem(){
		selectedItemButton  = UIButton.current.GetComponent<ItemButton>();
		selectedItem = StoreManager.Instance.GetItem(selectedItemButton.id);
		
		print(selectedItem.id + " - " + selectedItem.price);
		
		if(!selectedItemButton.isEquiped){
			ViewItem();
		}else{
			UnequipItem();
		}
	}

	public void ConfirmItem(){
		if(selectedItem.qty>0){
			EquipItem();
			Debug.Log("EQUIPA ITEM");
		}
		else{
			Debug.Log("COMPRA ITEM");
			BuyItem();
		}
			
	}
	
	public void CancelItem(){
		switch(selectedItem.type){
		case "bottom":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewBottom(currentEditingItemIndex);
			activeMenu = popupBottomDecoration;
			break;
		case "middle":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewMiddle(currentEditingItemIndex);
			activeMenu = popupMiddleDecoration;
			break;
		case "top":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewTop();
			activeMenu = popupTopDecoration;
			break;
		case "floor":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewFloor();
			activeMenu = null;
			break;
		case "wallpaper":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewWallpaper();
			activeMenu = null;
			break;
		}

		buttonConfirmDecoration.SetActive(false);
		buttonCancelDecoration.SetActive(false);
		buttonBackDecorationMenu.SetActive(true);
		buttonViewHotel.SetActive(true);

		popupDecorationOpened = true;
		panelPopupItems.SetActive(true);
		decorationScreen.SetActive(true);
		popupItems.SetActive(true);
		activePopupDecorations.SetActive(true);

		GameManager.Instance.stars = GameManager.Instance.starsBeforeViewItem;
		UpdateStars();
	}

	public void ButtonCategoryItem(){
		int idCategory = UIButton.current.GetComponent<CategoryButton>().popupIndex;
		print("CATEGORIA SELECIONADA:" + UIButton.current + "-INDEX:" + idCategory);
		if(popupWallpaperDecoration.activeSelf){
			popupWallpaperDecoration.SetActive(false);
			popupsWallpaperDecoration[idCategory].SetActive(true);
			activeCategory = popupWallpaperDecoration;
			activePopupDecorations = popupsWallpaperDecoration[idCategory];
			activeMenu = null;
			string itemId = StoreManager.Instance.floorItems[currentEditingFloor-1].wallpaperDecorationEquiped;
			Item itemSelected = StoreManager.Instance.wallpaperDecorationItems.Find(
				delegate(Item item){
				return item.id == itemId;
			}
				);
 			CheckEquipedItemCategories(popupsWallpaperDecoration[itemSelected.popupIndex],activePopupDecorations, itemId);
		}else{
			popupFloorDecoration.SetActive(false);
			popupsFloorDecoration[idCategory].SetActive(true);
			activeCategory = popupFloorDecoration;
			activePopupDecorations = popupsFloorDecoration[idCategory];
			activeMenu = null;

			string itemId = StoreManager.Instance.floorItems[currentEditingFloor-1].floorDecorationEquiped;
			Item itemSelected = StoreManager.Instance.floorDecorationItems.Find(
				delegate(Item item){
					return item.id == itemId;
				}
				);
			CheckEquipedItemCategories(popupsFloorDecoration[itemSelected.popupIndex],activePopupDecorations, itemId);
		}
		buttonBackDecorations.SetActive(true);
		panelPopupItems.GetComponent<UIDraggablePanel>().ResetPosition();
	}

	public void BackCategory(){
		panelPopupItems.GetComponent<UIDraggablePanel>().ResetPosition();
		buttonBackDecorations.SetActive(false);
		activeCategory.SetActive(true);
		activePopupDecorations.SetActive(false);
		activePopupDecorations = activeCategory;
		activeMenu = activeCategory;
	}

	void BuyItem(){
		if(GameManager.Instance.TotalMoney >= selectedItem.price){
			popup.SetPopupYesNoCustom("ConfirmBuyItem","ConfirmBuyItem", selectedItem.price.ToString());
			coinsDecorations.SetActive(true);
		}else{
			popup.SetPopupYesNo("NoEnoughCoins", "BuyMoreCoinsFromDecorations");
		}
	}

	void ConfirmBuyItem(){
		StoreManager.Instance.BuyItem(selectedItem);
		StoreManager.Instance.AddDecorationItem(selectedItem.id);
		coinsDecorations.SetActive(false);
		EquipItem();
		Debug.Log("COMPREI: " + selectedItem.id + " - Parte: " + currentEditingItem);
		decorationScreen.SetActive(true);
	}

	void BuyMoreCoinsFromDecorations(){
		switch(selectedItem.type){
		case "bottom":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewBottom(currentEditingItemIndex);
			break;
		case "middle":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewMiddle(currentEditingItemIndex);
			break;
		case "top":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewTop();
			break;
		case "floor":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewFloor();
			break;
		case "wallpaper":
			StoreManager.Instance.floorItems[currentEditingFloor-1].CancelViewWallpaper();
			break;
		}

		GameManager.Instance.stars = GameManager.Instance.starsBeforeViewItem;
		UpdateStars();

		BuyMoreCoins();
	}

	void BuyMoreCoins(){
		decorationScreen.SetActive(false);
		menuDecorations.SetActive(false);
		MainGame.Instance.editingHotel = false;
		BackToStoreMenu();
		CoinsMenu();
	}
	
	void ViewItem(){
		GameManager.Instance.starsBeforeViewItem = GameManager.Instance.stars;
		ClosePopupDecoration();
		decorationScreen.SetActive(false);
		buttonConfirmDecoration.SetActive(true);
		buttonCancelDecoration.SetActive(true);
		buttonBackDecorationMenu.SetActive(false);
		buttonViewHotel.SetActive(false);
		Debug.Log("VIEW ITEM");
		switch(selectedItem.type){
		case "bottom":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ViewBottom(currentEditingItemIndex, selectedItem);
			break;
		case "middle":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ViewMiddle(currentEditingItemIndex, selectedItem);
			break;
		case "top":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ViewTop(selectedItem);
			break;
		case "floor":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ViewFloor(selectedItem);
			break;
		case "wallpaper":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ViewWallpaper(selectedItem);
			break;
		}
	}
	
	void EquipItem(){
		GameManager.Instance.stars = GameManager.Instance.starsBeforeViewItem;
		ClosePopupDecoration();
		Debug.Log("EQUIPA ITEM METHOD");
		switch(selectedItem.type){
		case "bottom":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ChangeBottom(currentEditingItemIndex, selectedItem);
			break;
		case "middle":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ChangeMiddle(currentEditingItemIndex, selectedItem);
			break;
		case "top":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ChangeTop(selectedItem);
			break;
		case "floor":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ChangeFloor(selectedItem);
			break;
		case "wallpaper":
			StoreManager.Instance.floorItems[currentEditingFloor-1].ChangeWallpaper(selectedItem);
			break;
		}
		selectedItemButton.Equiped(true);
		GameManager.Instance.stars += selectedItem.luxury;
		Instance.UpdateStars();

		buttonConfirmDecoration.SetActive(false);
		buttonCancelDecoration.SetActive(false);
		buttonBackDecorationMenu.SetActive(true);
		buttonViewHotel.SetActive(true);
		decorationScreen.SetActive(true);
	}

	void UnequipItem(){
		Debug.Log("UNEQUIP ITEM METHOD - " + selectedItem.type);
		switch(selectedItem.type){
		case "bottom":
			StoreManager.Instance.floorItems[currentEditingFloor-1].UnequipBottom(currentEditingItemIndex, selectedItem);
			selectedItemButton.Equiped(false);
			break;
		case "middle":
			StoreManager.Instance.floorItems[currentEditingFloor-1].UnequipMiddle(currentEditingItemIndex, selectedItem);
			selectedItemButton.Equiped(false);
			break;
		case "top":
			StoreManager.Instance.floorItems[currentEditingFloor-1].UnequipTop(selectedItem);
			selectedItemButton.Equiped(false);
			break;
		case "floor":
			break;
		case "wallpaper":
			break;
		}

	}
	
	public void ButtonGuards(){
		selectedGuardButton = UIButton.current.GetComponent<GuardButton>();	
		selectedGuard = StoreManager.Instance.GetGuard(selectedGuardButton.id);
		Debug.Log(selectedGuard);
		if(selectedGuardButton.owned && !selectedGuardButton.isEquiped){
			EquipGuard();
		}else if(!selectedGuardButton.owned){
			BuyGuard();
		}
	}
	void EquipGuard(){
		Debug.Log("EQUIP GUARD");
		if(lastGuardButtonEquiped != null){
			lastGuardButtonEquiped.Equiped(false);
		}
		selectedGuardButton.Equiped(true);
	}
	void BuyGuard(){
		Debug.Log("BUY GUARD");
		if(GameManager.Instance.TotalMoney >= selectedGuardButton.price){
			popup.SetPopupYesNo("Confirm","ConfirmBuyGuard");
		}else{
			popup.SetPopupYesNo("NoEnoughCoins", "BuyMoreCoins");
		}
	}

	void ConfirmBuyGuard(){
		Debug.Log("CONFIRM BUY GUARD");
		StoreManager.Instance.BuyGuard(selectedGuard);
		selectedGuardButton.owned = true;
		EquipGuard();
		Debug.Log("COMPREI: " + selectedGuard.id);
	}
	
	public void ButtonUpgrade(){
		selectedUpgrade = UIButton.current.GetComponent<Upgrade>();
		if(!selectedUpgrade.maxedOut){
			if(selectedUpgrade.GetPrice() <= GameManager.Instance.TotalMoney){
				popup.SetPopupYesNo("Confirm","ConfirmLevelUpUpgrade");
			}else{
				popup.SetPopupYesNo("NoEnoughCoins", "BuyMoreCoins");
			}
		}else{
			popup.SetPopupOk("UpgradeMaxed");
		}
	}

	public void ButtonCoins(){
		int coinChestIndex = int.Parse(UIButton.current.name[5].ToString());
		switch (coinChestIndex){
		case 1:
			if(!GameManager.Instance.facebookCoins){
				AchievementManager.Instance.SetCompleteAchievement("like");
				GameManager.Instance.EarnedFacebookCoins();
				StartCoroutine(FacebookCoins(UIButton.current.GetComponent<FacebookLike>()));

			}else{
				GameManager.Instance.OpenFacebookPage();
			}
			break;
		case 2:
			Debug.Log("Buy Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("coins0");
			break;
		case 3:
			Debug.Log("Buy Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("coins2");
			break;
		case 4:
			Debug.Log("Buy Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("coins3");
			break;
		case 5:
			Debug.Log("Buy Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("coins4");
			break;
		case 6:
			Debug.Log("Buy Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("coins5");
			break;
		case 7:
			Debug.Log("Double Coins: " + coinChestIndex);
			UnibillManager.Instance.BuyItem("doublecoins");
			break;
		}
	}

	private IEnumerator FacebookCoins(FacebookLike facebookLike){
		Debug.Log("ENTROU COIN");
		GameManager.Instance.TotalMoney += 2000;
		GameManager.Instance.OpenFacebookPage();
		yield return new WaitForSeconds(1f);
		popup.SetPopupOk("FacebookLike");
		facebookLike.Liked();
	}
	
	void ConfirmLevelUpUpgrade(){
		selectedUpgrade.LevelUp();
	}

	public void ButtonPopupOk(){
		if(popup.methodOk != string.Empty){
			SendMessage(popup.methodOk);
		}
		popup.ClosePopup();
	}
	public void ButtonPopupYes(){
		SendMessage(popup.methodYes);
		popup.ClosePopup();
	}
	public void ButtonPopupNo(){
		popup.ClosePopup();
		if(menuDecorations.activeSelf){
			coinsDecorations.SetActive(false);
		}
	}
	
	void OpenPopupOK(string message){
	}

	//Create Popups//
	void CreatePopup(ref GameObject popup,List<Item> itemList, string popupName){

		popup = Instantiate(gridItems, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		popup.name = popupName;
		popup.transform.parent = panelPopupItems.transform;
		popup.SetActive(false);

		string buttonName = "001";
		int qtyButtons = 1;
		foreach(Item item in itemList){
			GameObject itemButton = Instantiate(itemObj) as GameObject;
			itemButton.transform.parent = popup.transform;
			itemButton.name = buttonName;
			item.buttonName = buttonName;
			if(item.carpet != null){
				UISprite carpetSprite = itemButton.transform.FindChild("Icon Foreground").GetComponent<UISprite>();
				carpetSprite.spriteName = item.carpet;
				carpetSprite.gameObject.SetActive(true);
			}
			if(item.animated){
				itemButton.transform.FindChild("Animated").gameObject.SetActive(true);
			}
			UISprite sp = itemButton.transform.FindChild("Icon").GetComponent<UISprite>();
			sp.spriteName = item.spriteId;
			sp.color = item.color;
			
			itemButton.SetActive(true);
			ItemButton btn = itemButton.GetComponent<ItemButton>();
			btn.Initiliaze();
			btn.id = item.id;
			btn.item = item;
			btn.labelQty.text = "x"+item.qty.ToString();
			btn.qtyValue = item.qty;
			btn.labelPrice.text =  item.price.ToString();
			if(item.qty>0){
				btn.qty.SetActive(true);
			}else{
				btn.price.SetActive(true);
			}
			popup.GetComponent<PopupItems>().itemButtons.Add(btn);
			
			qtyButtons++;
			if(qtyButtons <10){
				buttonName = "00"+qtyButtons;
			}else if((qtyButtons>=10) && (qtyButtons<100)){
				buttonName = "0" + qtyButtons;
			}else{
				buttonName = qtyButtons.ToString();
			}
		}
		popup.transform.localScale = new Vector3(1,1,1);
		popup.transform.localPosition = new Vector3(0,0,0);
		
	}

	void CreatePopupCategories(ref GameObject popup, ref List<GameObject> popups, List<Item> itemList, string popupName){

		popup = Instantiate(gridItems, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		popup.name = popupName;
		popup.transform.parent = panelPopupItems.transform;

		string itemButtonName = "001";
		int qtyItemButtons = 1;

		string categoryButtonName = "001";
		int qtyCategoryButtons = 1;
		string currentSprite = string.Empty;
		GameObject newPopup = new GameObject();
		GameObject currentCategoryButton = new GameObject();
		bool firstItemInButton = false;
		popup.SetActive(false);
		foreach(Item item in itemList){
			if(currentSprite != item.spriteId){
				firstItemInButton = false;
				if(newPopup != null){
					newPopup.transform.localScale = new Vector3(1,1,1);
					newPopup.transform.localPosition = new Vector3(0,0,0);
				}

				newPopup = Instantiate(gridItems, new Vector3(0,0,0), Quaternion.identity) as GameObject;
				newPopup.name = "POPUP" + item.spriteId;
				newPopup.transform.parent = panelPopupItems.transform;
				newPopup.SetActive(false);
				popups.Add(newPopup);

				currentCategoryButton = Instantiate(itemCategoryObj) as GameObject;
				currentCategoryButton.transform.parent = popup.transform;
				
				UISprite catSprite = currentCategoryButton.transform.FindChild("Icon").GetComponent<UISprite>();
				catSprite.spriteName = item.spriteId;
				catSprite.color = new Color(1,1,1,1);
				currentCategoryButton.transform.FindChild("Label Name").GetComponent<UILabel>().text = Localization.Localize("Type") + " " + qtyCategoryButtons;

				currentCategoryButton.SetActive(true);
				currentCategoryButton.name = categoryButtonName;
				qtyCategoryButtons++;
				if(qtyCategoryButtons <10){
					categoryButtonName = "00" + qtyCategoryButtons;
				}else if((qtyCategoryButtons>=10) && (qtyCategoryButtons<100)){
					categoryButtonName = "0" + qtyCategoryButtons;
				}else{
					categoryButtonName = qtyCategoryButtons.ToString();
				}

				popup.GetComponent<PopupCategoryItems>().itemCategoryButtons.Add(currentCategoryButton);
			}

			item.popupIndex = popups.Count - 1;

			if(!firstItemInButton){
				currentCategoryButton.GetComponent<CategoryButton>().popupIndex = item.popupIndex;
				firstItemInButton = true;
			}
			currentSprite = item.spriteId;

			GameObject itemButton = Instantiate(itemObj) as GameObject;
			itemButton.transform.parent = newPopup.transform;
			itemButton.name = itemButtonName;
			item.buttonName = itemButtonName;
			if(item.carpet != null){
				UISprite carpetSprite = itemButton.transform.FindChild("Icon Foreground").GetComponent<UISprite>();
				carpetSprite.spriteName = item.carpet;
				carpetSprite.gameObject.SetActive(true);
			}
			UISprite sp = itemButton.transform.FindChild("Icon").GetComponent<UISprite>();
			sp.spriteName = item.spriteId;
			sp.color = item.color;
			
			itemButton.SetActive(true);
			ItemButton btn = itemButton.GetComponent<ItemButton>();
			btn.Initiliaze();
			btn.id = item.id;
			btn.item = item;
			btn.labelQty.text = "x"+item.qty.ToString();
			btn.qtyValue = item.qty;
			btn.labelPrice.text =  item.price.ToString();
			if(item.qty>0){
				btn.qty.SetActive(true);
			}else{
				btn.price.SetActive(true);
			}
			newPopup.GetComponent<PopupItems>().itemButtons.Add(btn);
			
			qtyItemButtons++;
			if(qtyItemButtons <10){
				itemButtonName = "00"+qtyItemButtons;
			}else if((qtyItemButtons>=10) && (qtyItemButtons<100)){
				itemButtonName = "0" + qtyItemButtons;
			}else{
				itemButtonName = qtyItemButtons.ToString();
			}
		}
		popup.transform.localScale = new Vector3(1,1,1);
		popup.transform.localPosition = new Vector3(0,0,0);

		newPopup.transform.localScale = new Vector3(1,1,1);
		newPopup.transform.localPosition = new Vector3(0,0,0);

	}

	void CreateGuards(){		
		foreach(GuardItem guard in StoreManager.Instance.guards){
			GameObject itemButton = Instantiate(guardButton) as GameObject;
			itemButton.transform.parent = menuStore_Guards_Grid.transform;
			GuardButton guardItemButton = itemButton.GetComponent<GuardButton>();
			guardItemButton.SetGuardButton(guard);
			guardItemButton.icon.spriteName = guard.id;
			guardItemButton.owned = guard.owned;
			guardItemButton.Equiped(guard.equiped);
			
			itemButton.transform.localScale = new Vector3(1,1,1);
			itemButton.SetActive(true);
		}
	}

	public void RefreshItemButton(Item item){
		ItemButton itemButtonNeedingRefresh;
		if(item.type == "wallpaper"){
			itemButtonNeedingRefresh = panelPopupItems.transform.FindChild(popupsWallpaperDecoration[item.popupIndex].name + "/" + item.buttonName).GetComponent<ItemButton>();
		}else if(item.type == "floor"){
			itemButtonNeedingRefresh = panelPopupItems.transform.FindChild(popupsFloorDecoration[item.popupIndex].name + "/" + item.buttonName).GetComponent<ItemButton>();
		}else{
			itemButtonNeedingRefresh = panelPopupItems.transform.FindChild("Popup " + item.type + " decoration" + "/" + item.buttonName).GetComponent<ItemButton>();
		}
		itemButtonNeedingRefresh.SetQty(item.qty);
	}

	private void CheckEquipedItem(GameObject popupObject, string itemId){
		List<ItemButton> items = popupObject.GetComponent<PopupItems>().itemButtons;
		Debug.Log("QTY DE POPUP ITEMS" + items.Count);
		foreach(ItemButton itemBtn in items){
			Debug.Log("EQUIPADO?" + itemBtn.isEquiped);
			if(itemBtn.isEquiped){
				itemBtn.Equiped(false);
				Debug.Log("DESEQUIPOU");
			}
		}
		ItemButton item = items.Find(
			delegate(ItemButton itemButton){
				return itemButton.id == itemId;
			});
		Debug.Log("POPUP NAME: " + popupObject.name);
		Debug.Log("RESULTADO:" + item);
		if(item != null){
			Debug.Log("THIS ITEM IS EQUIPED " + item.id);
			item.Equiped(true);
		}
	}


	private void CheckEquipedItemCategories(GameObject popupObject, GameObject popupOpen, string itemId){
		
		List<ItemButton> items = popupOpen.GetComponent<PopupItems>().itemButtons;
		Debug.Log("QTY DE POPUP ITEMS" + items.Count);
		foreach(ItemButton itemBtn in items){
			Debug.Log("EQUIPADO?" + itemBtn.isEquiped);
			if(itemBtn.isEquiped){
				itemBtn.Equiped(false);
				Debug.Log("DESEQUIPOU");
			}
		}

		items = popupObject.GetComponent<PopupItems>().itemButtons;

		ItemButton item = items.Find(
			delegate(ItemButton itemButton){
				return itemButton.id == itemId;
			});

		Debug.Log("POPUP NAME: " + popupObject.name);
		Debug.Log("RESULTADO:" + item);
		if(item != null){
			Debug.Log("THIS ITEM IS EQUIPED " + item.id);
			item.Equiped(true);
		}

	}

	public void UpdateLabelsCoins(){
		for(int i = 0; i < labelsCoins.Length; i++){
			labelsCoins[i].text = GameManager.Instance.TotalMoney.ToString();
		}
	}

	public void UpdateStars()
	{	
		int intStars = Mathf.Clamp((int)GameManager.Instance.stars, 0, 5);
		for(int i = 0; i < 5; i ++){
			starsForeground[i].GetComponent<UISprite>().fillAmount = 0;
		}
		for(int i = 1; i <= intStars; i ++){
			starsForeground[i-1].GetComponent<UISprite>().fillAmount = 1;
		}
		if(intStars < 5){
			starsForeground[intStars].GetComponent<UISprite>().fillAmount = GameManager.Instance.stars - intStars;
		}
		if(activeMenu != menuMain){
			if(intStars >= 2){
				AchievementManager.Instance.SetCompleteAchievement("2stars");
			}
			if(intStars >= 3){
				AchievementManager.Instance.SetCompleteAchievement("3stars");
			}
			if(intStars >= 4){
				AchievementManager.Instance.SetCompleteAchievement("4stars");
			}
			if(intStars >= 5){
				AchievementManager.Instance.SetCompleteAchievement("5stars");
			}
		}
	}
	
	//MENU SETTINGS
	public void ChangeSound(){
		NGUITools.soundVolume = (UIToggle.current.value ? 1 : 0);
		print("SOM: " + NGUITools.soundVolume);
	}
	
	public void ChangeMusic(){
		GameManager.Instance.Music(UIToggle.current.value);
	}
	public void ChangeVibrate(){
		GameManager.Instance.Vibrate(UIToggle.current.value);
	}
	public void ChangeLanguage(){
		GameManager.Instance.ChangeLanguage();
		UILocalize btnLabel = UIButton.current.transform.FindChild("Label").GetComponent<UILocalize>();
		btnLabel.key = Localization.instance.currentLanguage;
		btnLabel.Localize();
		changedLanguage = true;
	}
	
	public void ButtonCredits(){
		menuCredits.SetActive(true);
		activeMenu = menuCredits;
	}
	public void ButtonOptions(){
		menuOptions.SetActive(true);
		activeMenu = menuOptions;
	}

	public void Support(){
		Application.OpenURL("mailto:support@fennotix.com?subject=" + Localization.Localize("SubjectSupport") + "&body=%0A%0A%0A%0A%0ADevice%20Info:%20" + WWW.EscapeURL(SystemInfo.deviceModel));
	}
		
	public void FacebookButton()
	{
		GameManager.Instance.OpenFacebookPage();
	}
	
	public void ClosePopupMenu(){
		UIButton.current.transform.parent.gameObject.SetActive(false);
	}
	
	public void ClosePopupMenu_ButtonBack(){
		activeMenu.SetActive(false);
	}
	
	public void ResetGame(){
		GameManager.Instance.ResetGame();
	}

	public void Dinheiros(){
		GameManager.Instance.TotalMoney+= 1000000;
	}
	
	public void ViewHotel(){
		ClosePopupDecoration();
		
		activeMenu = menuViewHotel;
		MainGame.Instance.editingHotel = false;
		menuViewHotel.SetActive(true);
		decorationScreen.SetActive(false);
		menuDecorations.transform.FindChild("Anchor - BottomLeft/Button View Hotel").gameObject.SetActive(false);
		menuDecorations.transform.FindChild("Anchor - TopLeft/Button Back").gameObject.SetActive(false);

	}
	
	public void BackViewHotel(){
		MainGame.Instance.editingHotel = true;
		menuViewHotel.SetActive(false);
		decorationScreen.SetActive(true);
		menuDecorations.transform.FindChild("Anchor - BottomLeft/Button View Hotel").gameObject.SetActive(true);
		menuDecorations.transform.FindChild("Anchor - TopLeft/Button Back").gameObject.SetActive(true);
		activeMenu = menuDecorations;
	}

	public void TakeScreenshot(){
		ClosePopupDecoration();
		menuViewHotel.SetActive(false);
		menuDecorations.transform.FindChild("Anchor - BottomRight/Sprite Title").gameObject.SetActive(true);
		StartCoroutine(ScreenshotManager.Save("ScreenshotHotel", "Hotel Panic", true));

	}

	void FinishedSaving()
	{
		menuDecorations.transform.FindChild("Anchor - BottomRight/Sprite Title").gameObject.SetActive(false);
		menuViewHotel.SetActive(true);
		popup.SetPopupOk("PictureSaved", "ClosePopupSavePhoto");
		activeMenu = menuViewHotel;
	}

	void ClosePopupSavePhoto(){

	}

	public void PopupCloseGame(){
		popup.SetPopupYesNo("ConfirmExit","ConfirmExit");
		quiting = true;
	}

	public void ConfirmExit(){
		StartCoroutine(Quit());
	}

	private IEnumerator Quit(){
		spriteQuit.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
		yield return new WaitForSeconds(0f);
	}

	public void RemoveAds(){
		UnibillManager.Instance.BuyItem("removeads");
	}

	public void ButtonPreviousTutorial(){
		popupTutorial.PreviousPage();
	}

	public void ButtonNextTutorial(){
		popupTutorial.NextPage();
	}

	public void CloseTutorial(){
		popupTutorial.gameObject.SetActive(false);
		activeMenu = menuMain;
	}

	public void ButtonHelp(){
		popupTutorial.OpenPopup();
	}

	public void IntersticialAd(){
	}

	public void ResetPurchases(){
		Unibiller.clearTransactions();
	}

	public void RestorePurchases(){
		UnibillManager.Instance.Restore();
	}

	public void Rate(){
		string googlePlay = "http://play.google.com/store/apps/details?id=com.fennotix.hotel";
		string itunes = "http://itunes.apple.com/us/app/hotel-panic/id794453023";

		#if UNITY_IPHONE || UNITY_IOS
		Application.OpenURL(itunes);
		#endif
		#if UNITY_ANDROID
		Application.OpenURL(googlePlay);
		#endif

		GameManager.Instance.Rated();
		
		popupRateMenu.SetActive(false);
		if(!clicked){
			StartCoroutine(ThanksRate());
			clicked = true;
		}
	}

	private IEnumerator ThanksRate(){
		yield return new WaitForSeconds(1f);
		popup.SetPopupOk("ThanksRateGame");
		if(!earned){
			Debug.Log("NEVE");
			GameManager.Instance.TotalMoney += 2000;
			earned = true;
		}

	}

	public void NoRate(){
		GameManager.Instance.Rated();		
		popupRateMenu.SetActive(false);
	}
	
	public void RemindLater(){
		GameManager.Instance.QtyPlays = 0;
		GameManager.Instance.QtySessions = 0;
		popupRateMenu.SetActive(false);		
	}

	public void GameCenterAchievements(){
	}
	public void GameCenterLeaderboards(){
	}
	
	public void ResetAchievements(){
		AchievementManager.Instance.ResetAchievements();
	}

	public bool CheckScreenAds(){
		return (activeMenu == menuMain ||
		        activeMenu == menuOptions ||
		        activeMenu == menuCredits ||
		        activeMenu == popupTutorial.gameObject);
	}

	public void OpenGooglePlay(){
	}

	public void OpenItunes(){

	}

	public void ButtonRoullete(){
		OpenMenuRoulette();
	}

	public void OpenMenuRoulette(){		
		activeMenu = menuRoulette;
		if(!GameManager.Instance.firstPlay){
			if(!GameManager.Instance.CanPlayRoullete()){
				Instance.menuRoulette.transform.FindChild("Free Spin").gameObject.SetActive(false);
				Instance.menuRoulette.transform.FindChild("Paid Spin").gameObject.SetActive(true);
			}else{
				Instance.menuRoulette.transform.FindChild("Paid Spin").gameObject.SetActive(false);
				Instance.menuRoulette.transform.FindChild("Free Spin").gameObject.SetActive(true);
			}
		}
		menuRoulette.SetActive(true);
	}

    public void SetPrices()
    {
        int indexPrice = 0;
        for (int i = 0; i < 5; i++)
        {
            if (i > 0)
            {
                indexPrice = i + 1;
            }
            string localizedPrice = Unibiller.GetPurchasableItemById("com.fennotix.hotel.coins" + indexPrice).localizedPriceString;
            if (localizedPrice != null)
            {
                labelsPrices[i].text = localizedPrice;
            }
        }
        labelsPrices[5].text = Unibiller.GetPurchasableItemById("com.fennotix.hotel.doublecoins").localizedPriceString;
        labelsPrices[6].text = Unibiller.GetPurchasableItemById("com.fennotix.hotel.removeads").localizedPriceString;
        pricesSet = true;
    }

	

	public void ButtonSpinRoulettePaid(){
		if(!rouletteRunning){
			if(GameManager.Instance.TotalMoney >= 700){
				GameManager.Instance.TotalMoney -= 700;
				SpinRoulette();
			}else{
				popup.SetPopupYesNo("NoEnoughCoins", "BuyMoreCoins");
			}
		}
	}

	public void ButtonSpinRouletteFree(){
		if(!rouletteRunning){
			menuRoulette.transform.FindChild("Free Spin").gameObject.SetActive(false);
			menuRoulette.transform.FindChild("Paid Spin").gameObject.SetActive(true);
			SpinRoulette();
			GameManager.Instance.SetDateRoullete();
		}
	}

	public void SpinRoulette(){
		if(!rouletteRunning){

			popupItemEarned.transform.FindChild("Objects").localScale = new Vector3(0,0,0);
			popupItemEarned.transform.FindChild("Sprite Background Mask").GetComponent<UISprite>().alpha = 0;
	
			rouletteRunning = true;
			int selectedIndex = 0;
			int rand = Random.Range(0,100);
			for(int i = 0; i < probabilidades.Length; i++){
				if(rand < probabilidades[i]){
					selectedIndex = i;
					break;
				}
			}

			float nextPositionRoulette = 2160 + (360 - roulettePositions[selectedIndex]);

			HOTween.To(roulette, nextPositionRoulette/250, new TweenParms().Prop("eulerAngles", new Vector3(0,0,-nextPositionRoulette)).OnComplete(RouletteResult));
		}

	}

	void RouletteResult(){
		roulettePosition = roulette.localEulerAngles.z;
		Debug.Log("RESULTADO: " + roulette.localEulerAngles.z);
		StartCoroutine(CheckPrizes());
	}

	IEnumerator CheckPrizes(){
		indexPrize = (int) Mathf.Clamp(Mathf.Floor(roulettePosition/30),0,11);
		Debug.Log("INDEX PRIZE: " + indexPrize);
		labelCoinsEarned.gameObject.SetActive(false);
		spriteItemEarned.gameObject.SetActive(false);
		spriteCoinsEarned.SetActive(false);
		int itemEarnedIndex;
		switch(indexPrize){
		case 0:
			List<Item> expensiveItems;
			if(Random.Range(0,10) < 6){
				expensiveItems = StoreManager.Instance.items.OfType<Item>().Where(i => i.price >= 1700 && i.type != "wallpaper" && i.type != "floor").ToList();
			}else{
				expensiveItems = StoreManager.Instance.items.OfType<Item>().Where(i => i.price >= 1700).ToList();
			}
			itemEarnedIndex = Random.Range(0,expensiveItems.Count);
			Debug.Log("GANHOU ITEM: " + expensiveItems[itemEarnedIndex].id + " - Preco: " + expensiveItems[itemEarnedIndex].price);
			StoreManager.Instance.AddDecorationItem(expensiveItems[itemEarnedIndex].id);
			spriteItemEarned.gameObject.SetActive(true);
			spriteItemEarned.spriteName = expensiveItems[itemEarnedIndex].spriteId;
			spriteItemEarned.color = expensiveItems[itemEarnedIndex].color;
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			break;
		case 1:
			labelCoinsEarned.text = "200";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			GameManager.Instance.TotalMoney += 200;
			OpenPopupItemEarned();
			break;
		case 2:
			labelCoinsEarned.text = "1000";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			GameManager.Instance.TotalMoney += 1000;
			OpenPopupItemEarned();
			break;
		case 3:
			List<Item> middleItems;
			if(Random.Range(0,10) < 6){
				middleItems = StoreManager.Instance.items.OfType<Item>().Where(i => (i.price >= 1000 && i.price < 1700) && i.type != "wallpaper" && i.type != "floor").ToList();
			}else{
				middleItems = StoreManager.Instance.items.OfType<Item>().Where(i => i.price >= 1000 && i.price < 1700).ToList();
			}
			itemEarnedIndex = Random.Range(0,middleItems.Count);
			Debug.Log("GANHOU ITEM: " + middleItems[itemEarnedIndex].id + " - Preco: " + middleItems[itemEarnedIndex].price);
			StoreManager.Instance.AddDecorationItem(middleItems[itemEarnedIndex].id);
			spriteItemEarned.gameObject.SetActive(true);
			spriteItemEarned.spriteName = middleItems[itemEarnedIndex].spriteId;
			spriteItemEarned.color = middleItems[itemEarnedIndex].color;
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			break;
		case 4:
			labelCoinsEarned.text = "1000";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 1000;
			break;
		case 5:
			labelCoinsEarned.text = "300";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 300;
			break;
		case 6:
			labelCoinsEarned.text = "10000";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 10000;
			break;
		case 7:
			labelCoinsEarned.text = "300";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 300;
			break;
		case 8:
			List<Item> cheapItems;
			if(Random.Range(0,10) < 6){
				cheapItems = StoreManager.Instance.items.OfType<Item>().Where(i => i.price < 1000 && i.type != "wallpaper" && i.type != "floor").ToList();
			}else{
				cheapItems = StoreManager.Instance.items.OfType<Item>().Where(i => i.price < 1000).ToList();
			}
			itemEarnedIndex = Random.Range(0,cheapItems.Count);
			Debug.Log("GANHOU ITEM: " + cheapItems[itemEarnedIndex].id + " - Preco: " + cheapItems[itemEarnedIndex].price);
			StoreManager.Instance.AddDecorationItem(cheapItems[itemEarnedIndex].id);
			spriteItemEarned.gameObject.SetActive(true);
			spriteItemEarned.spriteName = cheapItems[itemEarnedIndex].spriteId;
			spriteItemEarned.color = cheapItems[itemEarnedIndex].color;
			yield return new WaitForSeconds(1);
			popupItemEarned.SetActive(true);
			
			UITweener.Begin<TweenScale>(popupItemEarned.transform.FindChild("Objects").gameObject,0.6f);
			UITweener.Begin<TweenAlpha>(popupItemEarned.transform.FindChild("Sprite Background Mask").gameObject,0.6f);
			break;
		case 9:
			labelCoinsEarned.text = "300";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 300;
			break;
		case 10:
			labelCoinsEarned.text = "1000";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 1000;
			break;
		case 11:
			labelCoinsEarned.text = "2000";
			labelCoinsEarned.gameObject.SetActive(true);
			spriteCoinsEarned.SetActive(true);
			yield return new WaitForSeconds(1);
			OpenPopupItemEarned();
			GameManager.Instance.TotalMoney += 2000;
			break;
		}
		
	}

	
	void OpenPopupItemEarned(){
		SoundManager.PlaySFX("Success", false, 0, GameManager.Instance.sound, float.MaxValue);
		popupItemEarned.SetActive(true);
		UITweener.Begin<TweenScale>(popupItemEarned.transform.FindChild("Objects").gameObject,0.6f);
		UITweener.Begin<TweenAlpha>(popupItemEarned.transform.FindChild("Sprite Background Mask").gameObject,0.6f);
	}

	public void ClosePopupItemEarned(){
		rouletteRunning = false;
		popupItemEarned.SetActive(false);
		popupItemEarned.transform.FindChild("Objects").localScale = new Vector3(0,0,0);
		popupItemEarned.transform.FindChild("Sprite Background Mask").GetComponent<UISprite>().alpha = 0;
	}

	public void CloseMenuRoulette(){
		if(!rouletteRunning){
			menuRoulette.SetActive(false);
			SoundManager.Play(GameManager.Instance.musicMenu, true);
			if(menuMain.activeSelf){
				activeMenu = menuMain;
			}else{
				activeMenu = menuStore;
			}
		}
	}

	public void ButtonChartboost(){
		if(!Chartboost.isImpressionVisible()){
			buttonChartboost.SetActive(false);
		}
	}
}
