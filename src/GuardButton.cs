/*
 * Shows one guard in the store: its localized title and description, price, and whether it is
 * equipped, owned or still for sale. Equipping it saves the choice through GameManager.
 */
using UnityEngine;

public class GuardButton : MonoBehaviour {

	public string id;

	public UILabel labelTitle;
	public UILabel labelDescription;
	public UILabel labelPrice;
	public UISprite icon;
	public GameObject priceObj;
	public GameObject equipedObj;
	public GameObject ownedObj;
	
	public int price;
	public bool isEquiped;
	public bool owned;

	public void SetGuardButton(GuardItem guardItem){
		
		id = guardItem.id;

		// Each label's text and its localization key are both set to the guard id plus a suffix.
		labelTitle.text = labelTitle.GetComponent<UILocalize>().key = guardItem.id+"Title";
		labelDescription.text =	labelDescription.GetComponent<UILocalize>().key = guardItem.id+"Description";
		
		labelPrice.text = guardItem.price.ToString();
		price = guardItem.price;

	}
	
	/// <summary>
	/// Unequipping changes nothing unless the guard is owned; an unowned button keeps its current
	/// state and flags.
	/// </summary>
	public void Equiped(bool state){
		
		if( state ){
			ownedObj.SetActive(false);
			priceObj.SetActive(false);
			equipedObj.SetActive(true);
			isEquiped = true;
			
			GuiManager.Instance.lastGuardButtonEquiped = this;
			GameManager.Instance.SaveEquippedGuard(id);
			
		}else{
			
			if(owned){				
				priceObj.SetActive(false);
				equipedObj.SetActive(false);
				ownedObj.SetActive(true);			
				isEquiped = false;
			}
			
		}
	}

}
