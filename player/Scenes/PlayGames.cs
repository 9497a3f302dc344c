// Google Play Games on the title: the automatic sign-in (GooglePlayGamesInitialize), the first-start sign-in prompt
// through the native dialog (GooglePlayGamesLoginDialog), and the sign-in switch (GooglePlayGamesLoginSwitchButton) that
// the settings dialog holds.
using Cross.Android;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		static void Title_PlayGames(GameObject root) {
			Add<Cross.GooglePlayGamesInitialize>(Obj("GooglePlayGamesInitialize", root));

			var dialog = Obj("GooglePlayGamesLoginDialog", root);
			Add<GooglePlayGamesLoginDialog>(dialog,
				"googlePlayGameLoginDialogJp", LoginDialog(dialog, "Google Play ゲーム", "Google Play ゲームにログインして、スコアと実績を記録しますか？", "ログイン", "あとで", "しない"),
				"googlePlayGameLoginDialogUs", LoginDialog(dialog, "Google Play Games", "Sign in to Google Play Games to post your scores and achievements?", "Sign in", "Later", "No thanks"));
		}

		/// <summary>The sign-in switch, in the settings dialog: it relabels itself each time the dialog opens.</summary>
		static GameObject PlayGamesSwitch(GameObject parent, float x, float y) {
			var button = Button(parent, "PlayGamesSwitch", x, y, 200, 60);
			var label = Label(button, "PlayGamesSwitchLabel", "", 0, 0);
			Add<GooglePlayGamesLoginSwitchButton>(button, "background", button, "label", label,
				"login", new GooglePlayGamesLoginSwitchButton.Status { color = new Color(0.2f, 0.6f, 0.2f, 1), jpText = "ログイン", usText = "Sign in" },
				"logout", new GooglePlayGamesLoginSwitchButton.Status { color = new Color(0.5f, 0.5f, 0.5f, 1), jpText = "ログアウト", usText = "Sign out" });
			return button;
		}

		static AlertDialog.Paramater LoginDialog(GameObject target, string title, string message, string positive, string neutral, string negative) {
			return new AlertDialog.Paramater(R.drawable.ic_dialog_info, title, message,
				new AlertDialog.Paramater.Button(positive, target, "Positive"),
				new AlertDialog.Paramater.Button(neutral, target, "Neutral"),
				new AlertDialog.Paramater.Button(negative, target, "Negative"));
		}
	}
}
