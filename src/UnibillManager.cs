/*
 * Wraps the Unibill billing plugin in one component that persists across scenes. Start hooks the
 * plugin's ready, restore, cancel, fail and complete events and then calls Initialise. BuyItem and
 * Restore act only when the device reports a carrier or LAN connection and onBillerReady has set
 * readyToBuy. If billing is not ready, they retry initialisation instead of buying. A completed
 * purchase goes through SetPurchaseItem, which credits coins or changes features through
 * GameManager, and then a GuiManager popup is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unibill;


public class UnibillManager : MonoBehaviour
{
	/// <summary>
	/// Set to true by onBillerReady for any state other than CRITICAL_ERROR; nothing in this class
	/// sets it back to false.
	/// </summary>
	bool readyToBuy ;
	

  	private static UnibillManager instance;
	private static Dictionary<string,int> itemsPurchased;
	private static Dictionary<string,int> itemsPurchasedAlready;
    void Start() 
    {
		// Instance returns this static, so it stays null until Start has run, and a later Start on
		// another copy replaces it.
		instance = this;
        DontDestroyOnLoad(gameObject);

        // Handlers are attached before Initialise so that any event it raises reaches them.
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseComplete += onPurchased;

        Unibiller.Initialise();
    }

	#region singleton
	/// <summary>
	/// When Start has not run yet, this logs an error but still returns null, so callers must cope
	/// with that.
	/// </summary>
	public static UnibillManager Instance {
		get {
			if (instance == null) {
				Debug.LogError ("UnibillManager script instance does not exist");
			}
			return instance;
		}
	}
	#endregion

	public void BuyItem (string itemId)
	{
		Debug.Log ("READY: ");
		Debug.Log (readyToBuy);
		Debug.Log (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
		// Only carrier data or local network count as connected; NotReachable goes to the
		// NoConnection popup.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
		{
			if (readyToBuy) {
				// Callers pass the short id, so "coins2" becomes "com.fennotix.hotel.coins2".
				PurchasableItem productBuy = Unibiller.GetPurchasableItemById ("com.fennotix.hotel." + itemId);

				// A consumable can always be bought again, but any other type is bought only while
				// the store's purchase count is zero; otherwise the ItemAlreadyPurchased popup is
				// shown.
				if (productBuy.PurchaseType == PurchaseType.Consumable) {
					Unibiller.initiatePurchase (productBuy, "");	
				} else {
					Debug.Log("QUANTIDADE COMPRADA:" + Unibiller.GetPurchaseCount(productBuy));
					if(Unibiller.GetPurchaseCount(productBuy) <= 0)
					{
						Unibiller.initiatePurchase(productBuy,"");
					}
					else
					{
						GuiManager.Instance.popup.SetPopupOk("ItemAlreadyPurchased");
					}
				}
			} else {
				// This branch buys nothing and only retries initialisation, so the player has to
				// tap again after onBillerReady fires.
				Unibiller.Initialise ();
			}
		} else {
			GuiManager.Instance.popup.SetPopupOk("NoConnection");
		}
	}


    void onBillerReady(UnibillState state)
    {
        PurchaseLog("onBillerReady:"+state);
        if (state != UnibillState.CRITICAL_ERROR)
		{
			readyToBuy = true;
		}
		// At most the first two entries of Unibiller.Errors are logged; the length checks keep the
		// indexing in range.
		if(Unibiller.Errors.Length >0)
		{
			PurchaseLog(Unibiller.Errors[0].ToString());
		}
		
		if(Unibiller.Errors.Length >1)
		{
			PurchaseLog(Unibiller.Errors[1].ToString());
		}
    }
    
    void onTransactionsRestored (bool success)
    {
        PurchaseLog("Transactions restored.");
		if (success) {		
			GuiManager.Instance.popup.SetPopupOk("PurchasesRestored");
		}
		else
		{
			GuiManager.Instance.popup.SetPopupOk("NoPurchasesRestored");
		}
    }
    
	public void Restore(){
		Debug.Log ("READY: ");
		Debug.Log (readyToBuy);
		Debug.Log (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) 
		{
			if (readyToBuy) {
				// The result comes back through onTransactionsRestored, which picks the popup from
				// its success flag.
				Unibiller.restoreTransactions();
			} else {
				Unibiller.Initialise ();
			}
		} else {
			GuiManager.Instance.popup.SetPopupOk("NoConnection");
		}
	}

    void onPurchased(PurchasableItem item)
    {
        PurchaseLog("Purchase OK: "+item.Id);
        PurchaseLog(String.Format ("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));
		// The reward is applied before the popup is chosen. The amounts shown below must match the
		// credits in SetPurchaseItem; for example, coins3 adds 160000 there and shows "160,000"
		// here.
		SetPurchaseItem (item.Id);

		switch(item.Id)
		{
			case "com.fennotix.hotel.coins0":
				GuiManager.Instance.popup.SetPopupOkCustom("PurchaseSuccessfulCoins","20,000");
				break;
			case "com.fennotix.hotel.coins2":
				GuiManager.Instance.popup.SetPopupOkCustom("PurchaseSuccessfulCoins","50,000");
				break;
			case "com.fennotix.hotel.coins3":
				GuiManager.Instance.popup.SetPopupOkCustom("PurchaseSuccessfulCoins","160,000");
				break;
			case "com.fennotix.hotel.coins4":
				GuiManager.Instance.popup.SetPopupOkCustom("PurchaseSuccessfulCoins","400,000");
				break;
			case "com.fennotix.hotel.coins5":
				GuiManager.Instance.popup.SetPopupOkCustom("PurchaseSuccessfulCoins","1,500,000");
				break;
			default:
				GuiManager.Instance.popup.SetPopupOk("PurchaseSuccessful");
				break;
		}

    }
    
    void onCancelled(PurchasableItem item)
    {
        PurchaseLog("Purchase cancelled: "+item.Id);
		GuiManager.Instance.popup.SetPopupOk("PurchaseCanceled");
    }
    
    void onFailed(PurchasableItem item)
    {
        PurchaseLog("Purchase failed: "+item.Id);
		GuiManager.Instance.popup.SetPopupOk("PurchaseError");
    }

	private void SetPurchaseItem(string itemID)
	{
		PurchaseLog("SET: "+itemID);

		// Ids not matched here give no reward from the switch.
		switch(itemID)
		{
			case "com.fennotix.hotel.coins0":
				GameManager.Instance.TotalMoney+=20000;
			break;
			case "com.fennotix.hotel.coins2":
				GameManager.Instance.TotalMoney+=50000;
				break;
			case "com.fennotix.hotel.coins3":
				GameManager.Instance.TotalMoney+=160000;
				break;
			case "com.fennotix.hotel.coins4":
				GameManager.Instance.TotalMoney+=400000;
				break;
			case "com.fennotix.hotel.coins5":
				GameManager.Instance.TotalMoney+=1500000;
				break;
			case "com.fennotix.hotel.doublecoins":
				GameManager.Instance.DoubleCoins();
			break;
			case "com.fennotix.hotel.removeads":				
				RemoveAds();
			break;
		}

		RemoveAds();

	}

	/// <summary>
	/// Turns ads off in GameManager and hides the remove-ads button so it cannot be tapped again.
	/// </summary>
	private void RemoveAds()
	{
		Debug.Log("REMOVE ADS");
		GameManager.Instance.RemoveAds();
		GuiManager.Instance.buttonRemoveAds.SetActive(false);
	}
    void PurchaseLog(string message)
    {
    }

  
}
