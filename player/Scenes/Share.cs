// Share and rate in the scenes: the rate-the-app prompt on the title, and the Twitter, Facebook and LINE buttons
// where a SocialManager is.
using Cross.Android;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>The title's starts before the rate prompt shows.</summary>
		public const int RateSpan = 3;

		static void Title_Rate(GameObject root) {
			var go = Obj("MarketRateDialog", root);
			Add<MarketRateDialog>(go, "span", RateSpan, "onEnable", true, "auto", true, "key", "Title",
				"url", "market://details?id=" + com.obveza.utility.UserData.Package,
				"jpDialog", new AlertDialog.Paramater(R.drawable.none, "レビューのお願い", "今後も無料でアップデートできるように当アプリに☆評価のご協力お願いします。",
					new AlertDialog.Paramater.Button("はい", go, "Positive"),
					new AlertDialog.Paramater.Button("いいえ", go, "Neutral"),
					new AlertDialog.Paramater.Button("あとで", go, "Negative")),
				"usDialog", new AlertDialog.Paramater(R.drawable.none, "Request for review", "Please rate this application and help us to continue developing free games.",
					new AlertDialog.Paramater.Button("Yes", go, "Positive"),
					new AlertDialog.Paramater.Button("No", go, "Neutral"),
					new AlertDialog.Paramater.Button("Later", go, "Negative")));
		}
	}
}
