/*
 * Store entry for a guard, whose owned and equipped flags are read from PlayerPrefs when it is
 * created.
 */
using UnityEngine;

public class GuardItem {

	public string id;
	public int price;
	public bool owned;
	public bool equiped;

	public GuardItem(string id, int price){
		
		this.id = id;
		this.price = price;
		this.owned = (PlayerPrefs.GetInt(this.id) == 1) ? true : false;
		this.equiped = (PlayerPrefs.GetString("EquipedGuard") == this.id) ? true : false;
		
	}
	
}
