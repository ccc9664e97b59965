/*
 * Keeps one persistent object that caches and shows Chartboost interstitials and toggles
 * GuiManager buttons from Chartboost callbacks. Awake stores the instance and caches an
 * interstitial only when the Played and Ads prefs are both 1, with Ads defaulting to 1 when unset.
 * OnEnable subscribes the handlers. Displaying an interstitial or more-apps turns buttonChartboost
 * on, dismissing or closing turns it off, and caching more-apps shows buttonMoreGames.
 * ShowInterstitialDelay schedules the show call by method name.
 */
using System;
using UnityEngine;
using ChartboostSDK;

public class AdsManager : MonoBehaviour {
	
	static AdsManager instance;
	
	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
		
	    if(PlayerPrefs.GetInt("Played") == 1 && PlayerPrefs.GetInt("Ads", 1) == 1){
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
	}
	
	/// <summary>
	/// When no instance exists, a host object is created and given this component; AddComponent
	/// runs Awake, which also sets instance.
	/// </summary>
	public static AdsManager Instance {
		get{ 
		    if(instance == null){
			GameObject adsManagerObject = Instantiate(new GameObject("Ads Manager")) as GameObject;
		  	adsManagerObject.AddComponent<AdsManager>();
			instance = adsManagerObject.GetComponent<AdsManager>(); 
			
			Debug.Log("AdsManager script instance does not exist");
			}
			return instance;
		}
	}
	
	void OnEnable () {
		//Listen to all impression-related events
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		//Listen to all impression-related events
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
	}
	
    void didDismissInterstitial(CBLocation location){
       GuiManager.Instance.buttonChartboost.SetActive(false);
	}
	
	
	void didCloseInterstitial(CBLocation location){
  	   GuiManager.Instance.buttonChartboost.SetActive(false);
	}
	
	
	void didDisplayInterstitial(CBLocation location){
	   
	   GuiManager.Instance.buttonChartboost.SetActive(true);
	   // An interstitial shown during play pauses the game, but only when the in-game menu is the
	   // active one.
	   if(GuiManager.Instance.activeMenu == GuiManager.Instance.menuInGame){
	    GuiManager.Instance.ButtonPause();
	   }
	}
	 
	void didDismissMoreApps(CBLocation location) {
		Debug.Log(String.Format("didDismissMoreApps at location: {0}", location));
		GuiManager.Instance.buttonChartboost.SetActive(false);
	}
	
	
	void didCloseMoreApps(CBLocation location) {
		Debug.Log(String.Format("didCloseMoreApps at location: {0}", location));
		GuiManager.Instance.buttonChartboost.SetActive(false);
	}
	
	
	void didCacheMoreApps(CBLocation location) {
		Debug.Log(String.Format("didCacheMoreApps at location: {0}", location));
		GuiManager.Instance.buttonMoreGames.SetActive(true);
	}
	
	
    
	void didDisplayMoreApps(CBLocation location) {
		Debug.Log("didDisplayMoreApps: " + location);
		GuiManager.Instance.buttonChartboost.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Invoke finds ShowInterstitial by its name string, so renaming that method stops the delayed
	/// show without a compile error.
	/// </summary>
	public void ShowInterstitialDelay(float delay){
	 Invoke("ShowInterstitial", delay);  
	}
	
	void ShowInterstitial(){
   		Chartboost.showInterstitial(CBLocation.Default);
	}
	
}
