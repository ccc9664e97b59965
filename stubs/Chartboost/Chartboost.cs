// Plain stand-in for the Chartboost ad service: it records what the game asks of it and prints
// each request as one line on standard output; no ad is ever cached or shown, so no event fires
// on its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString() {
			return "Default";
		}
	}

	public static class Chartboost {
		// "showInterstitial Default", "cacheMoreApps Default", ... in the order asked.
		public static readonly List<string> requests = new List<string>();

		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didCacheMoreApps, didDisplayMoreApps;

		static Chartboost() {
			FrameRunner.onReset += () => {
				requests.Clear();
				didDismissInterstitial = didCloseInterstitial = didDisplayInterstitial = null;
				didDismissMoreApps = didCloseMoreApps = didCacheMoreApps = didDisplayMoreApps = null;
			};
		}

		static void Ask(string request, CBLocation location) {
			requests.Add(request + " " + location);
			Console.WriteLine("Ad: " + request + " " + location);
		}

		public static void showInterstitial(CBLocation location) {
			Ask("showInterstitial", location);
		}

		public static void cacheInterstitial(CBLocation location) {
			Ask("cacheInterstitial", location);
		}

		public static bool hasInterstitial(CBLocation location) {
			return false;
		}

		public static void showMoreApps(CBLocation location) {
			Ask("showMoreApps", location);
		}

		public static void cacheMoreApps(CBLocation location) {
			Ask("cacheMoreApps", location);
		}

		public static bool isImpressionVisible() {
			return false;
		}
	}

	public static class CBExternal {
		// No ad view is open to take the back key.
		public static bool onBackPressed() {
			return false;
		}
	}
}
