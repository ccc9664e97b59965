// Plain stand-in for the Unibill billing service. Initialise reads the product list that ships
// with the game's data (UnibillInventory) and reports ready. It answers unpaid: every purchase
// ends in onPurchaseFailed and nothing is restored, unless a test's own call to PayNextPurchase
// says that the next purchase is paid.
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Unibill {

	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

	public enum PurchaseType { Consumable, NonConsumable, Subscription }

	public class PurchasableItem {
		public string Id;
		public string name;
		public string localizedPriceString;
		public PurchaseType PurchaseType;
	}

	public static class Unibiller {
		public static bool Initialised;
		public static string[] Errors = new string[0];
		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		/// <summary>
		/// This stub never raises onPurchaseCancelled; in the real service it fires when the buyer
		/// backs out of a purchase.
		/// </summary>
		public static event Action<PurchasableItem> onPurchaseCancelled, onPurchaseFailed, onPurchaseComplete;
		static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
		static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();
		static bool nextPurchasePaid;

		static Unibiller() {
			FrameRunner.onReset += () => {
				Initialised = nextPurchasePaid = false;
				onBillerReady = null;
				onTransactionsRestored = null;
				onPurchaseCancelled = onPurchaseFailed = onPurchaseComplete = null;
				items.Clear();
				purchases.Clear();
			};
		}

		public static void Initialise() {
			XmlDocument inventory = new XmlDocument();
			inventory.LoadXml(((TextAsset)Resources.Load("UnibillInventory")).text);
			foreach (XmlElement product in inventory.DocumentElement) {
				PurchasableItem item = new PurchasableItem { Id = product.GetAttribute("id"), name = product.GetAttribute("name"), localizedPriceString = product.GetAttribute("price") };
				item.PurchaseType = (PurchaseType)Enum.Parse(typeof(PurchaseType), product.GetAttribute("type"));
				items[item.Id] = item;
			}
			Initialised = true;
			// Always reports SUCCESS, and Errors stays empty, whereas the real service can report
			// SUCCESS_WITH_ERRORS or CRITICAL_ERROR.
			if (onBillerReady != null) {
				onBillerReady(UnibillState.SUCCESS);
			}
		}

		// A test's own call: the next purchase is paid.
		public static void PayNextPurchase() {
			nextPurchasePaid = true;
		}

		public static PurchasableItem GetPurchasableItemById(string id) {
			PurchasableItem item;
			return items.TryGetValue(id, out item) ? item : null;
		}

		public static int GetPurchaseCount(PurchasableItem item) {
			int count;
			return purchases.TryGetValue(item.Id, out count) ? count : 0;
		}

		public static void initiatePurchase(PurchasableItem item, string developerPayload) {
			if (nextPurchasePaid) {
				nextPurchasePaid = false;
				purchases[item.Id] = GetPurchaseCount(item) + 1;
				if (onPurchaseComplete != null) {
					onPurchaseComplete(item);
				}
			} else if (onPurchaseFailed != null) {
				onPurchaseFailed(item);
			}
		}

		// Delivers again every non-consumable bought before.
		public static void restoreTransactions() {
			bool restored = false;
			foreach (PurchasableItem item in items.Values) {
				if (item.PurchaseType != PurchaseType.Consumable && GetPurchaseCount(item) > 0) {
					restored = true;
					if (onPurchaseComplete != null) {
						onPurchaseComplete(item);
					}
				}
			}
			if (onTransactionsRestored != null) {
				onTransactionsRestored(restored);
			}
		}

		public static void clearTransactions() {
			purchases.Clear();
		}
	}
}
