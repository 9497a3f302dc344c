using System;

using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Loads an AdMob interstitial through its Java class and reports load and display events back
	/// to the InterstitialBase callbacks.
	/// </summary>
	public class AdMobInterstitialManager : InterstitialBase<AdMobInterstitialManager>
	{
		protected override string ClassName {
			get {
				return "com.obveza.ad.AdMobInterstitial";
			}
		}

		[SerializeField]
		string adUnitId = string.Empty;

		public override void Create (Action adLoadedEvent, Action adFailedToLoadEvent)
		{
			base.Create (adLoadedEvent, adFailedToLoadEvent);

			// Each event is registered as a pair of this GameObject's name and a method name that
			// matches one of the On* handlers in InterstitialBase. All pairs are joined with
			// underscores into one create string after the ad unit id.
			string name = gameObject.name;
			Create (
				adUnitId,
				name, "OnAdClosed",
				name, "OnAdFailedToLoad",
				name, "OnAdLeftApplication",
				name, "OnAdLoaded",
				name, "OnAdOpened"
			);
		}
	}
}
