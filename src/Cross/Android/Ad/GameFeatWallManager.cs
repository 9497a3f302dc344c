using System;

using UnityEngine;

namespace Cross.Android.Ad
{
	/// <summary>
	/// Drives the GameFeat wall through the interstitial callback scheme, but it raises the loaded
	/// and opened events itself rather than waiting for the Java side.
	/// </summary>
	public class GameFeatWallManager : InterstitialBase<GameFeatWallManager>
	{
		protected override string ClassName {
			get {
				return "com.obveza.ad.GameFeatWall";
			}
		}

		public string appMediaId = string.Empty;
		public TextAsset androidManifest = null;

		public override void Create (Action adLoadedEvent, Action adFailedToLoadEvent)
		{
			base.Create (adLoadedEvent, adFailedToLoadEvent);

			Create (appMediaId);

			// Fires the loaded callback right after sending "create", before any result from the
			// Java side.
			OnAdLoaded ();
		}

		public override void Show (Action adLeftApplicationEvent, Action adOpenedEvent, Action adClosedEvent)
		{
			base.Show (adLeftApplicationEvent, adOpenedEvent, adClosedEvent);

			// Fires the opened callback right after the base Show call.
			OnAdOpened ();
		}

		void OnValidate ()
		{
		}
	}
}
