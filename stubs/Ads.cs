// Stand-ins for the two ad networks the game calls, Heyzap and Unity Ads, which can't be had here:
// each call shows no ad and prints one line naming the ad that would be shown.
using System;

namespace Heyzap {
	public static class HZInterstitialAd {
		public static void Show () {
			Console.WriteLine ("Ad shown: Heyzap interstitial");
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Show () {
			Console.WriteLine ("Ad shown: Unity Ads");
		}
	}
}
