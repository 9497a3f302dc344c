// Share and rate in the scenes: the rate-the-app prompt on the title, and the Twitter, Facebook and LINE buttons
// where a SocialManager is.
using System.Linq;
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

		/// <summary>The share buttons on each result dialog: the built-in stage's name the player, a user stage's its creator.</summary>
		static void Stage_Share(GameObject root) {
			foreach (var result in root.GetComponentsInChildren<SimpleDialog>(true)) {
				if (result is StageDefaultStageResult)
					Set(result, "social", Social(Panel(result.gameObject), 0,
						"#0さんが「ひとふで」のステージをクリアしました！", "#0 cleared a stage of One Stroke!"));
				else if (result is StageUserStageResult)
					Set(result, "social", Social(Panel(result.gameObject), 1,
						"#0さんの「ひとふで」ステージをクリアしました！", "I cleared a stage by #0 in One Stroke!"));
			}
		}

		/// <summary>The share buttons in the stage editor, with the player's name (StageCreate's SocialManager).</summary>
		static void StageCreate_Share(GameObject root) {
			var manager = root.GetComponentsInChildren<StageCreateManager>(true).FirstOrDefault();
			if (manager != null)
				Set(manager, "social", Social(root, 2, "#0さんが「ひとふで」のステージを作りました！", "#0 made a stage in One Stroke!"));
		}

		/// <summary>The dialog's sliding panel (the child with a tween), or the dialog itself.</summary>
		static GameObject Panel(GameObject dialog) {
			for (int i = 0; i < dialog.transform.childCount; i++)
				if (dialog.transform.GetChild(i).GetComponent<UITweener>() != null) return dialog.transform.GetChild(i).gameObject;
			return dialog;
		}

		/// <summary>A SocialManager with the Twitter, Facebook and LINE buttons; "#0" in the texts is the name it is given.</summary>
		public static SocialManager Social(GameObject parent, int type, string jpText, string usText) {
			var tweet = Button(parent, "TweetButton", -200, -240);
			Add<TweetButtonCustom>(tweet, "type", type, "target", tweet, "method", "Result", "jpText", jpText, "usText", usText,
				"jpDialog", NotInstalled("Twitterがインストールされていません。"), "usDialog", NotInstalled("Twitter is not installed."));
			var facebook = Button(parent, "FacebookButton", 0, -240);
			Add<FacebookFeedButtonCustom>(facebook, "type", type, "jpTitle", "ひとふで", "jpText", jpText, "usTitle", "One Stroke", "usText", usText);
			var line = Button(parent, "LineButton", 200, -240);
			Add<LineSendMessageButtonCustom>(line, "type", type, "target", line, "method", "Result", "jpText", jpText, "usText", usText,
				"jpDialog", NotInstalled("LINEがインストールされていません。"), "usDialog", NotInstalled("LINE is not installed."));
			return Add<SocialManager>(Obj("SocialManager", parent), "tweetButton", tweet, "facebookButton", facebook, "lineButton", line);
		}

		static AlertDialog.Paramater NotInstalled(string title) {
			return new AlertDialog.Paramater(R.drawable.ic_dialog_alert, title, string.Empty, new AlertDialog.Paramater.Button("OK"));
		}
	}
}
