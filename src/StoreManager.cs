/*
 * Loads the store catalogue from two XML text assets when the scene starts, and keeps item
 * quantities and guard purchases in PlayerPrefs under each entry's id. Awake publishes the single
 * instance, and Start fills the items list. Start then splits the items into per-type lists, loads
 * the floor entries and the guards, and finally asks GuiManager to build the store popups. Buying
 * an item or guard charges GameManager's money. Adding or using a decoration changes its quantity,
 * saves it and refreshes that item's button.
 */
using System.Linq;
using System.Xml;
using UnityEngine;

public class StoreManager : MonoBehaviour
{
		public TextAsset xmlItems;
		public TextAsset xmlGuards;

		private static StoreManager instance;

		private XmlDocument xmlDoc = new XmlDocument ();

		public System.Collections.Generic.List<Item> items = new System.Collections.Generic.List<Item> ();
		public System.Collections.Generic.List<Item> bottomDecorationItems = new System.Collections.Generic.List<Item> ();
		public System.Collections.Generic.List<Item> middleDecorationItems = new System.Collections.Generic.List<Item> ();
		public System.Collections.Generic.List<Item> topDecorationItems = new System.Collections.Generic.List<Item> ();
		public System.Collections.Generic.List<Item> floorDecorationItems = new System.Collections.Generic.List<Item> ();
		public System.Collections.Generic.List<Item> wallpaperDecorationItems = new System.Collections.Generic.List<Item> ();

		public FloorItems[] floorItems = new FloorItems[3];

		public System.Collections.Generic.List<GuardItem> guards = new System.Collections.Generic.List<GuardItem> ();

		public static StoreManager Instance {
				get {
						// Before Awake has run, this logs an error and returns null.
						if (instance == null) {
								Debug.LogError ("StoreManager script instance does not exist");
						}
						return instance;
				}
		}

		void Awake ()
		{
				instance = this;
		}

		// Use this for initialization
		void Start ()
		{
				// Only the first `item` child is checked for, but every child of `/items` is
				// parsed. Each one must have all eight elements, or a lookup returns null or a
				// Parse call throws.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml (xmlItems.text);

				XmlNode itemsNode = xmlDoc.SelectSingleNode ("/items");

				if (itemsNode.HasChildNodes) {
						if (itemsNode ["item"] != null) {
								foreach (XmlNode item in itemsNode) {
										items.Add (new Item (item ["name"].InnerText, item ["type"].InnerText, item ["id"].InnerText, item ["spriteId"].InnerText, int.Parse (item ["price"].InnerText), bool.Parse (item ["animated"].InnerText), item ["color"].InnerText.HexToColor (), item ["collection"].InnerText));

										if (item ["type"].InnerText == "floor") {
												if (item ["carpet"] != null) {
														// `Last()` is the item just added in this pass, so
														// the carpet goes onto the right entry.
														items.Last ().carpet = item ["carpet"].InnerText;
												}
										}
								}
						}
				}

				// Matching is an exact type string, so an item with any other type stays only in
				// `items`.
				bottomDecorationItems = items.OfType<Item> ().Where (s => s.type == "bottom").ToList ();
				middleDecorationItems = items.OfType<Item> ().Where (s => s.type == "middle").ToList ();
				topDecorationItems = items.OfType<Item> ().Where (s => s.type == "top").ToList ();
				floorDecorationItems = items.OfType<Item> ().Where (s => s.type == "floor").ToList ();
				wallpaperDecorationItems = items.OfType<Item> ().Where (s => s.type == "wallpaper").ToList ();

				// This runs after the type lists are filled and before the guards are loaded.
				for (int i = 0; i < floorItems.Length; i++) {
						floorItems [i].LoadItems ();
				}

				// The same document is reused, and `LoadXml` replaces the items XML.
				xmlDoc.LoadXml (xmlGuards.text);

				XmlNode guardsNode = xmlDoc.SelectSingleNode ("/guards");

				if (guardsNode.HasChildNodes) {
						if (guardsNode ["guard"] != null) {
								foreach (XmlNode guard in guardsNode) {
										guards.Add (new GuardItem (guard ["id"].InnerText, int.Parse (guard ["price"].InnerText)));
								}
						}
				}

				GuiManager.Instance.SetStorePopups ();
		}

		public Item GetItem (string id)
		{
				// Returns null when no item has this id.
				return items.Find (item => item.id == id);
		}

		public GuardItem GetGuard (string id)
		{
				return guards.Find (guardItem => guardItem.id == id);
		}

		public void BuyItem (Item item)
		{
				GameManager.Instance.TotalMoney -= item.price;
				GameManager.Instance.MoneySpent (item.price);
		}

		public void BuyGuard (GuardItem guardItem)
		{
				GameManager.Instance.TotalMoney -= guardItem.price;
				// A value of 1 under the guard's id marks it as bought.
				PlayerPrefs.SetInt (guardItem.id, 1);
				GameManager.Instance.MoneySpent (guardItem.price);
		}

		public void AddDecorationItem (string itemId)
		{
				var item = items.Find (delegate(Item it) {
						return it.id == itemId;
				});

				// An unknown id leaves `item` null, so this throws.
				item.qty++;

				PlayerPrefs.SetInt (item.id, item.qty);
				Debug.Log ("ADICIONOU " + item.name + " : " + item.qty);

				GuiManager.Instance.RefreshItemButton (item);
		}

		public void UseDecorationItem (string itemId)
		{
				var item = items.Find (delegate(Item it) {
						return it.id == itemId;
				});

				Debug.Log ("QTOS TEM " + item.name + " : " + item.qty);

				// For example, a quantity of 1 becomes 0, and 0 is saved under the item's id.
				item.qty--;

				PlayerPrefs.SetInt (item.id, item.qty);
				Debug.Log ("USOU " + item.name + " : " + item.qty);

				GuiManager.Instance.RefreshItemButton (item);
		}

}
