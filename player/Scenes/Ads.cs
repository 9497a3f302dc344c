// Ads and analytics in the scenes: the ad manager, the banner and the analytics manager in the boot scene, the ad
// dialog on the back key and the page view at the title, the interstitial and the icon ads at the stage.
using System.Linq;
using Cross.Android.Ad;
using Cross.Android.Analytics;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		static void Boot_Ads(GameObject root) {
			var info = new AdManager.AdInfomation();
			info.mediation.banner.adUnitId = "test-banner";
			info.adMob.interstitial.adUnitId = "test-interstitial";
			info.adMob.dialog.adUnitId = "test-dialog";
			info.nend.icon.spotID = 1;
			info.nend.icon.apiKey = "test-icon";
			Add<AdManager>(Obj("AdManager", root), "adInfomation", info);
			Add<AnalyticsManager>(Obj("AnalyticsManager", root), "id", "UA-TEST-1");

			// The banner along the bottom of the screen; its AdController keeps the default ad setting 0.
			var camera = Add<Camera>(Obj("AdCamera", root));
			var mediation = Obj("MediationManager", root);
			var banner = Obj("Banner", mediation, 0, -Screen.height / 2 + AdController.Scale.Bunner.y / 2);
			banner.transform.localScale = AdController.Scale.Bunner;
			Add<AdController>(banner, "adType", AdController.AdType.Bunner, "target", banner, "camera", camera);
			Add<Cross.MediationManager>(mediation, "adController", banner, "show", true);
		}

		static void Title_Ads(GameObject root) {
			Add<AnalyticsPageView>(Obj("PageView", root), "page", "Title");
			foreach (var name in new[] { "DefaultStageButton", "UserStageButton", "ProduceButton" }) {
				var button = root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == name);
				if (button != null) Add<AnalyticsButton>(button.gameObject, "label", "Title_" + name.Replace("Button", ""));
			}

			// The ad dialog on the back key: Quit quits, More opens the ad's URL (the table's string01), Cancel closes.
			var go = Obj("AdExitDialog", root);
			Add<AdController>(go, "adType", AdController.AdType.Dialog, "adSetting", Cross.AdSetting.ExitDialog, "target", go,
				"alertDialogEnglish", ExitDialog(go, "Quit", "Quit the game?", "Quit", "More apps", "Cancel"),
				"alertDialogJapanese", ExitDialog(go, "終了", "ゲームを終了しますか？", "終了", "おすすめ", "キャンセル"));
			Add<AdControllerAction>(go, "adController", go, "show", true, "dialogApplicationQuit", true, "dialogOpenUrl", true);
		}

		static void DefaultStage_Ads(GameObject root) {
			Add<AnalyticsPageView>(Obj("PageView", root), "page", "DefaultStageSelect");
		}

		/// <summary>The interstitial after a clear (StageManager's), and three icon ads over each result dialog,
		/// loaded and shown while the dialog is open.</summary>
		static void Stage_Ads(GameObject root) {
			var interstitial = Obj("Interstitial", root);
			Add<AdController>(interstitial, "adType", AdController.AdType.Interstitial, "adSetting", Cross.AdSetting.ResultInterstitical, "target", interstitial);
			Set(root.GetComponent<StageManager>(), "adController", interstitial);

			var camera = GameObject.Find("AdCamera").GetComponent<Camera>();
			var settings = new[] { Cross.AdSetting.ResultIconLeft, Cross.AdSetting.ResultIconCenter, Cross.AdSetting.ResultIconRight };
			foreach (var result in root.GetComponentsInChildren<SimpleDialog>(true).Where(d => d is StageDefaultStageResult || d is StageUserStageResult))
				for (int i = 0; i < settings.Length; i++) {
					var icon = Obj("AdIcon" + (i + 1), result.gameObject, (i - 1) * 120, -360);
					icon.transform.localScale = AdController.Scale.Icon;
					Add<AdController>(icon, "adType", AdController.AdType.Icon, "adSetting", settings[i], "target", icon, "camera", camera);
					Add<AdControllerAction>(icon, "adController", icon, "show", true, "onEnable", true, "onDisable", true);
				}
		}

		static AdController.AlertDialog ExitDialog(GameObject go, string title, string message, string quit, string more, string cancel) {
			return new AdController.AlertDialog(Cross.Android.R.drawable.ic_dialog_alert, title, message,
				new AdController.AlertDialog.Button(quit, go, "Positive", string.Empty),
				new AdController.AlertDialog.Button(more, go, "Neutral", string.Empty),
				new AdController.AlertDialog.Button(cancel, null, string.Empty, string.Empty));
		}
	}
}
