/*
 * Holds the player's saved progress, settings and purchases in PlayerPrefs and keeps the current
 * run's score, coins, lives and level, pushing each change to the GUI labels. Awake seeds default
 * decorations and the starting guard on a first launch and publishes the shared instance. Start
 * then marks the game as played, loads every saved value and schedules a comeback notification.
 * During a run, Guest and Guard call the catch and escape methods, which change Score, Money and
 * Lives; Lives ending the game depends on MainGame. Purchases, upgrades, records and settings are
 * each written to PlayerPrefs as soon as they change.
 */
using UnityEngine;
using System.Collections;
using System;
using Holoville.HOTween;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

	public int pointsCatchRobber = 15;
	public int pointsSaveHotelGuest = 10;
	public int pointsRobberEscape = -15;
	public int pointsCatchHotelGuest = -20;
	
	private int score;
	private int totalMoney;
	private int money;
	private int lives;
	private int level;
	
	public int longestLevel;
	public int highscore;
	
	public float sound;
	public float music;
	public bool vibrate;
	
	/// <summary>
	/// Cooldown between roulette spins; it is used both for CanPlayRoullete and for when the
	/// roulette notification fires.
	/// </summary>
	private int hoursToPlayRoulette = 22;
	private int daysToComebackNotification = 2;
	private static GameManager instance;
	
	public int qtyRobbersCatch;
	
	[HideInInspector]
	public int qtyGuards;
	
	[HideInInspector]
	public float speedGuards;
	/// <summary>
	/// Base value that saved upgrade amounts are added to; the saved "SpeedGuards" value holds only
	/// the bonus.
	/// </summary>
	private float startSpeedGuards = 0.2f;
	public int qtyLives;
	/// <summary>
	/// Base lives; the saved "QtyLives" upgrade is added to this, so an upgrade of 2 gives 3 lives.
	/// </summary>
	private int startLives = 1;
	public string equippedGuard;
	public bool facebookCoins;
	public float stars;
	public float starsBeforeViewItem;

	public float musicPitch = 1f;
	public bool ads = true;
	/// <summary>
	/// Multiplier applied to coins earned per catch or save; it is 1 normally and 2 after
	/// DoubleCoins.
	/// </summary>
	private int doubleCoins = 1;
	
	public AudioClip musicMenu;
	public AudioClip musicIngame;
	public AudioClip musicStore;
	public AudioClip musicBonusRound;

	public bool firstPlay;
	
	public bool rated;
	
	private int qtyPlays;
	public int qtyJogadas;
	
	private int qtySessions;
	
	public bool enterDecoration;
	public bool displayedPopupDecoration;
	public string lastEvent;
	/// <summary>
	/// Caches the installed-app check so the Android package list is scanned only once per session.
	/// </summary>
	private bool checkedInAndroid = false;
	private bool haveAndroidPackage = false;
	
	/// <summary>
	/// Guards OpenFacebookPageCheck against re-entry while its one-second wait is in progress.
	/// </summary>
	private bool hasOpened = false;
	private bool leftApp = false;

	void Awake(){

		// A "Played" value of 0 means a first launch (or a reset), so the default decorations and
		// guard are written before anything reads them.
		if ( PlayerPrefs.GetInt("Played") == 0 ){
			
			InitialStateGame();
			firstPlay = true;
			
		 }
		
		// Assigned in Awake so that other scripts can use Instance from their own Start.
		instance = this;
	}
	
	void Start(){

		// Set only after Awake has had its chance to detect a first launch.
		PlayerPrefs.SetInt("Played", 1);

		LoadGame();

		NotificationManager.Instance.Schedule(NotificationManager.NotificationType.Comeback, System.DateTime.Now.AddDays(daysToComebackNotification));
		

	}
	
	/// <summary>
	/// Returns null, after logging an error, if accessed before Awake has run.
	/// </summary>
	public static GameManager Instance{
		get{
			if( instance == null ){
				Debug.LogError("GameManager script instance does not exist");
			}		
			return instance;
		} 	
	}
	
	void LoadGame(){
		
		// Goes through the property, so the coin labels and the money achievement check run on
		// load as well.
		TotalMoney = PlayerPrefs.GetInt("TotalMoney");

		equippedGuard = PlayerPrefs.GetString("EquipedGuard");
		// Stored upgrades are bonuses, so the base values are added back here, as in
		// SetUpgradeValue.
		speedGuards = startSpeedGuards + PlayerPrefs.GetFloat("SpeedGuards");
		qtyGuards = (int)PlayerPrefs.GetFloat("QtyGuards");
		qtyLives = startLives + (int)PlayerPrefs.GetFloat("QtyLives");
		facebookCoins = (PlayerPrefs.GetInt("FacebookCoins")==1) ? true : false;
		highscore = PlayerPrefs.GetInt("Highscore");
		longestLevel = PlayerPrefs.GetInt("LongestLevel");
		GuiManager.Instance.labelHighscore.text = highscore.ToString();
		// Defaults of 1 make sound, music, vibration and ads on when the key has never been saved.
		sound = PlayerPrefs.GetFloat("Sound", 1);
		music = PlayerPrefs.GetFloat("Music", 1);
		vibrate = (PlayerPrefs.GetInt("Vibrate", 1)==1) ? true : false;
		ads = (PlayerPrefs.GetInt("Ads", 1)==1) ? true : false;

		doubleCoins = PlayerPrefs.GetInt("DoubleCoins", 1);
		rated = (PlayerPrefs.GetInt("Rated")==1) ? true : false;

		qtySessions = PlayerPrefs.GetInt("QtySessions");

		enterDecoration = (PlayerPrefs.GetInt("EnterDecoration")==1) ? true : false;		
		displayedPopupDecoration = (PlayerPrefs.GetInt("DisplayedPopupDecoration")==1) ? true : false;		

		SoundManager.SetVolumeMusic(music);
		
		if(!ads){
			Debug.Log("STARTREMOVE");
			GuiManager.Instance.buttonRemoveAds.SetActive(false);			
		}

		if(!firstPlay){

			// On returning launches the roulette opens automatically once the cooldown has passed;
			// on a first launch the roulette is not opened, and its "Free Spin" child is shown
			// instead.
			if(CanPlayRoullete()){
				GuiManager.Instance.OpenMenuRoulette();
			}
		}else{
			GuiManager.Instance.menuRoulette.transform.FindChild("Free Spin").gameObject.SetActive(true);
		}


	}
	
	/// <summary>
	/// Wipes upgrades, store ownership, decorations, records and settings back to defaults, then
	/// rewrites the starting decorations and reloads scene 1, so the next Awake treats it as a
	/// first launch.
	/// </summary>
	public void ResetGame(){
		
		PlayerPrefs.SetInt("Played", 0);
		
		PlayerPrefs.SetFloat("QtyGuards", 0);
		PlayerPrefs.SetFloat("QtyLives", 0);
		PlayerPrefs.SetFloat("SpeedGuards", 0);

		PlayerPrefs.SetInt("UpgradeLevelQtyLives", 0);
		PlayerPrefs.SetInt("UpgradeLevelSpeedGuards", 0);
		PlayerPrefs.SetInt("UpgradeLevelQtyGuards", 0);

		foreach(Item item in StoreManager.Instance.items){
			PlayerPrefs.SetInt(item.id, 0);
		}
		foreach(GuardItem guard in StoreManager.Instance.guards){
			PlayerPrefs.SetInt(guard.id, 0);
		}

		// Clears three floors; each has three bottom and three middle decoration slots plus single
		// top, floor and wallpaper slots.
		for (int i = 1; i <= 3; i++) {
			for (int j = 1; j <= 3; j++) {
				PlayerPrefs.SetString("BottomDecoration"+j+"Floor"+i, string.Empty);
				PlayerPrefs.SetString("MiddleDecoration"+j+"Floor"+i, string.Empty);
			}
			PlayerPrefs.SetString("TopDecorationFloor"+i, string.Empty);
			PlayerPrefs.SetString("FloorDecorationFloor"+i, string.Empty);
			PlayerPrefs.SetString("WallpaperDecorationFloor"+i, string.Empty);
		}

		PlayerPrefs.SetInt("Played", 0);
		PlayerPrefs.SetInt("Highscore", 0);
		PlayerPrefs.SetInt("LongestLevel", 0);
		PlayerPrefs.SetFloat("Music", 1);
		PlayerPrefs.SetFloat("Sound", 1);
		PlayerPrefs.SetInt("Vibrate", 1);
		PlayerPrefs.SetInt("TotalMoney", 0);
		PlayerPrefs.SetInt("DoubleCoins", 1);
		PlayerPrefs.SetInt("Ads", 1);
		PlayerPrefs.SetInt("Rated", 0);
		PlayerPrefs.SetInt("QtySessions", 0);
		PlayerPrefs.SetInt("EnterDecoration", 0);
		PlayerPrefs.SetInt("DisplayedPopupDecoration", 0);
		PlayerPrefs.SetInt("FacebookCoins", 0);

		InitialStateGame();
		
		Application.LoadLevel(1);
		
	}
	
	/// <summary>
	/// Gives a new save one decoration per floor and owns and equips "guard0", so GuardItem finds
	/// an owned, equipped guard.
	/// </summary>
	private void InitialStateGame(){
		
		PlayerPrefs.SetString("BottomDecoration1Floor3", "bottom_decoration1");
		PlayerPrefs.SetString("BottomDecoration3Floor2", "bottom_decoration1");
		PlayerPrefs.SetString("BottomDecoration2Floor1", "bottom_decoration1");
		PlayerPrefs.SetString("MiddleDecoration2Floor2", "middle_decoration1");
		PlayerPrefs.SetString("WallpaperDecorationFloor1", "wallpaper_decoration1");
		PlayerPrefs.SetString("WallpaperDecorationFloor2", "wallpaper_decoration1");
		PlayerPrefs.SetString("WallpaperDecorationFloor3", "wallpaper_decoration1");
		PlayerPrefs.SetString("FloorDecorationFloor1", "floor_decoration1");
		PlayerPrefs.SetString("FloorDecorationFloor2", "floor_decoration1");
		PlayerPrefs.SetString("FloorDecorationFloor3", "floor_decoration1");
		PlayerPrefs.SetString("EquipedGuard", "guard0");
		PlayerPrefs.SetInt("guard0", 1);
		
	}
	
	public void SetDateRoullete(){
		
		// Stored with the current culture's format; CanPlayRoullete parses it back with
		// DateTime.Parse.
		PlayerPrefs.SetString("DateRoullete", System.DateTime.Now.ToString());
		NotificationManager.Instance.Schedule(NotificationManager.NotificationType.Roulette, System.DateTime.Now.AddHours(hoursToPlayRoulette));

	}
	
	public bool CanPlayRoullete(){

		// When no spin was ever stored, the fallback is now minus one day, giving 24 hours, which
		// passes the 22-hour cooldown; a spin made 10 hours ago gives 10 and fails.
		double diffDateRoullete = (System.DateTime.Now - System.DateTime.Parse(PlayerPrefs.GetString("DateRoullete", System.DateTime.Now.AddDays(-1).ToString()))).TotalHours;
		
		return diffDateRoullete >= hoursToPlayRoulette;

	}
	
	public int Score {
		
		get {
			return score;
		}
		
		set{
			score = value;
			GuiManager.Instance.labelScore.text = score.ToString();
		}
	}
	
	public int Money {
		
		get {
			return money;
		}
		
		set{
			money = value;
			GuiManager.Instance.labelMoney.text = money.ToString();
		}
	}
	
	/// <summary>
	/// Setting the total persists it at once; a lower value than before counts as spending and
	/// plays the register sound.
	/// </summary>
	public int TotalMoney {
		
		get {
			return totalMoney;
		}
		
		set{
			
			if( value < totalMoney ){
				SoundManager.PlaySFX("CashRegister", false, 0, Instance.sound, float.MaxValue);
			}
			
			totalMoney = value;
			PlayerPrefs.SetInt("TotalMoney", totalMoney);
			GuiManager.Instance.UpdateLabelsCoins();
			
			// The "stingy" achievement is completed whenever the total reaches 30000, even on
			// load.
			if(totalMoney >= 30000){
				
				AchievementManager.Instance.SetCompleteAchievement("stingy");
				
			}
			
		}
	}
	
	public int Lives {

		get {
			return lives;
		}
		
		// Lives is updated only until it first reaches zero or below, so extra losses after that
		// leave it unchanged. Example: at 1, a decrement sets 0 and calls EndGame; a second
		// decrement (-1) is ignored. EndGame is called only while MainGame.Instance.endGame is
		// false.
		set{

			if(value > 0){
				lives = value;
				GuiManager.Instance.labelLives.text = lives.ToString();
			}else{
				if(lives > 0){
					lives = value;
					GuiManager.Instance.labelLives.text = lives.ToString();
				}
				if(Lives <= 0 && !MainGame.Instance.endGame){
					MainGame.Instance.EndGame();
				}
			}
			
		}
		
	}
	
	public int Level {

		get {
			return level;
		}
		
		set{
			level = value;

			// Achievements fire on reaching exactly level 7 or 12.
			if(level == 7){
				AchievementManager.Instance.SetCompleteAchievement("fastfingers");
			}else if( level == 12 ){
				AchievementManager.Instance.SetCompleteAchievement("cheater");
			}
			
		}
		
	}
	
	/// <summary>
	/// Coins are twice the reputation plus twice the stars, with stars truncated and clamped to
	/// 0..5, times doubleCoins. Example: reputation 3, stars 4.7, no double: (6 + 8) × 1 = 14 coins
	/// and 210 points.
	/// </summary>
	public int CatchRight(int reputation){
		
		int moneyEarned = (((reputation*2) + Mathf.Clamp((int)stars, 0, 5)*2) * doubleCoins);
		Score = Score + (reputation*70);
		Money = Money + moneyEarned;
		qtyRobbersCatch++;
		
		ChangeDifficulty();
			
		return moneyEarned;
		
	}
	
	public void CatchWrong(){
		
		lastEvent = "CatchWrong";
		Lives--;
		
	}
	
	public void RobberEscaped(){
		
		lastEvent = "RobberEscaped";
		Lives--;
		
	}
	
	/// <summary>
	/// Same formula as CatchRight, but reputation is not doubled and score is halved. Example:
	/// reputation 3, stars 4: 3 + 8 = 11 coins and 105 points.
	/// </summary>
	public int HotelGuestSaved(int reputation){
		
		int moneyEarned = (reputation + Mathf.Clamp((int)stars, 0, 5)*2) * doubleCoins;
		Score = Score + (reputation*35);	
		Debug.Log("VALOR Double:"+doubleCoins);
		Money = Money + moneyEarned;
		return moneyEarned;
		
	}
	
	private void ChangeDifficulty(){
		
	}
	
	/// <summary>
	/// Resets the run's counters; Level and Lives go through their setters, so achievements and the
	/// lives label update too.
	/// </summary>
	public void StartGame(){

		Level = 1;
		Score = 0;
		Lives = qtyLives;
		Money = 0;

	}
	
	public void SaveEquippedGuard(string id){

		PlayerPrefs.SetString("EquipedGuard", id);
		equippedGuard = id;
		
	}
	
	/// <summary>
	/// Saves the raw upgrade under its id, then refreshes the cached value with the base added. Ids
	/// other than the three cases are only saved.
	/// </summary>
	public void SetUpgradeValue(string id, float upgradeValue){
		
		PlayerPrefs.SetFloat(id, upgradeValue);
		
		switch (id) {
			
			case "QtyGuards":
				qtyGuards = (int)upgradeValue;
			break;
			
			case "SpeedGuards":
				speedGuards = startSpeedGuards + upgradeValue;
			break;

			case "QtyLives":
				qtyLives = startLives + (int)upgradeValue;
			break;
			
		}
		
	}
	
	public void EarnedFacebookCoins(){
		
		facebookCoins = true;
		PlayerPrefs.SetInt("FacebookCoins", 1);
		
	}
	
	
	/// <summary>
	/// Only a strictly higher score counts as a record and is saved; a tie returns false.
	/// </summary>
	public bool CheckScoreRecord(){
		
		if( Score > highscore ){
			PlayerPrefs.SetInt("Highscore", Score);
			highscore = Score;
			
			return true;
			
		}
		
		return false;
		
	}
	
	public bool CheckLevelRecord(){
		
		if( Level > longestLevel ){
			PlayerPrefs.SetInt("LongestLevel", Level);
			longestLevel = Level;
			
			return true;
			
		}
		
		return false;
	}

	public void Music(bool state){
		
		// Music is either fully on (1) or muted (0).
		music = (state) ? 1 : 0;
		PlayerPrefs.SetFloat("Music", music);
		SoundManager.SetVolumeMusic(music);
		
	}
	
	public void Vibrate(bool state){
		vibrate = state;
		PlayerPrefs.SetInt("Vibrate", (vibrate)? 1 : 0);
	}
	
	public void ChangeLanguage(){
		// Any language other than Portuguese switches to Portuguese.
		if(Localization.instance.currentLanguage == "Portuguese"){
			Localization.instance.currentLanguage = "English";
		}else{
			Localization.instance.currentLanguage = "Portuguese";
		}
	}

	public void DoubleCoins(){
		Debug.Log("DOUBLE COOOOINSS");
		PlayerPrefs.SetInt("DoubleCoins", 2);
		doubleCoins = 2;
	}
	
	public void RemoveAds(){
		PlayerPrefs.SetInt("Ads", 0);
		ads = false;
	}
	
	public void Rated(){
		PlayerPrefs.SetInt("Rated", 1);
		rated = true;
	}
	
	public int QtyPlays {

		get {
			return qtyPlays;
		}
		
		set{
			qtyPlays = value;
		}
		
	}
	
	public int QtySessions {
		
		get {
			return qtySessions;
		}
		
		set{
			qtySessions = value;
			
			PlayerPrefs.SetInt("QtySessions", qtySessions);
		}
		
	}
	
	public void SaveAchievement(int achievementID, float progress){
		
		PlayerPrefs.SetFloat("Achiev"+achievementID, progress);
		
	}
	
	public void MoneySpent(int qty){
		
		AchievementManager.Instance.AddProgressToAchievement("spender", qty);
		AchievementManager.Instance.AddProgressToAchievement("richie", qty);
		
	}
	
	/// <summary>
	/// Counts, across all floors, the middle slots 0 to 2 holding either portal decoration; three
	/// or more complete "cake". Each floor's middleDecorationEquiped must have at least three
	/// entries.
	/// </summary>
	public void CheckPortalAchievement(){
		
		int qtyPort = 0;
		
		foreach(FloorItems floorTemp in StoreManager.Instance.floorItems ){
			
			for(int i = 0; i < 3; i++){
				if(floorTemp.middleDecorationEquiped[i] == "middle_decoration33" || floorTemp.middleDecorationEquiped[i] == "middle_decoration34"){
					qtyPort++;
				}
			}		
		}
		
		if(qtyPort >= 3){
			AchievementManager.Instance.SetCompleteAchievement("cake");
			Debug.Log("TEM 3 portais");
		}
		
	}

	
	public void CheckPlayDate()
	{
		Debug.Log(System.DateTime.Now.Day);

		// Only day and month are stored, not year.
		PlayerPrefs.SetInt("LastDayPlay", System.DateTime.Now.Day);
		PlayerPrefs.SetInt("LastMonthPlay", System.DateTime.Now.Month);
	}

	public void OpenFacebookPage()
	{
		// Opens the profile in the Facebook app if it is installed, otherwise in the browser.
		if(!checkedInAndroid)
		{
			checkedInAndroid = true;
			haveAndroidPackage = CheckPackageAppIsPresent("com.facebook.katana");
		}

		if(haveAndroidPackage)
		{
			Application.OpenURL("fb://profile/000000000000000");
		}
		
		else
		{
			Application.OpenURL ("http://facebook.com/ExampleGameStudio");				
		}
	}

	
	/// <summary>
	/// Tries the app link first; if the app pauses within a second, the link is taken to have
	/// opened, otherwise the web page opens.
	/// </summary>
	IEnumerator OpenFacebookPageCheck()
	{
		if(!hasOpened)
		{
			leftApp = false;
			hasOpened = true;
			
			Application.OpenURL("fb://profile/000000000000000");
			
			yield return new WaitForSeconds(1f);
			
			if(leftApp)
			{
				leftApp = false;
			}
			else
			{
				Application.OpenURL("http://www.facebook.com/ExampleGameStudio");
			}
			
			hasOpened = false;
		}
	}
	
	
	void OnApplicationPause()
	{
		// Any pause callback counts as leaving the app, which OpenFacebookPageCheck reads after
		// its wait.
		leftApp = true;
	}

	
	/// <summary>
	/// Walks the Android PackageManager's installed-package list and returns true on the first
	/// exact name match. It calls into the Android Java classes, so it only works on Android.
	/// </summary>
	bool CheckPackageAppIsPresent(string package)
	{
		// Each Java reference is disposed as soon as it is done with.
		using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
		using(AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
		using(AndroidJavaObject packages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0))
		{
			int numPackages = packages.Call<int>("size");
		
			for (int i = 0; i < numPackages ; i++)
			{
				string currentPackage;
				using(AndroidJavaObject packageInfo = packages.Call<AndroidJavaObject>("get", i))
					currentPackage = packageInfo.Get<string>("packageName");
			
				if (currentPackage.CompareTo(package) == 0)
				{
					return true;
				}
			}
		}
		
		return false;
	}
}
