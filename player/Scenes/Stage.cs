// The Stage scene: StageManager on the board, the title, the Pause, Undo and Reset buttons, the back key (StageBackButton),
// the filter shown after a clear, the pause dialog and the built-in stage's result dialog. Parts in other files
// (Stage_<Part>) find the result's panel as "ResultDialog/ResultPanel" and may set StageDefaultStageResult.social and
// StageManager's adController, userStageResult and favourite sprites.
using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject Stage() {
			var root = Root("Stage");
			var manager = Add<StageManager>(root);
			var title = Label(root, "StageTitle", "", 0, 420);
			var board = Board(root);
			MethodButton(root, "PauseButton", manager, "Pause", 250, 420);
			MethodButton(root, "UndoButton", manager, "Undo", -150, -380);
			MethodButton(root, "ResetButton", manager, "Reset", 150, -380);

			var stageFilter = Obj("StageFilter", root);
			stageFilter.transform.localPosition = new Vector3(0, 0, -5);
			Add<BoxCollider>(stageFilter, "size", new Vector3(Screen.width, Screen.height, 0));
			stageFilter.SetActive(false);

			GameObject panel;
			var pauseRoot = SlideDialog(root, "Pause", out panel);
			var pause = Add<SimpleDialog>(pauseRoot, SlideDialogFields(pauseRoot, panel));
			Label(panel, "PauseLabel", "Pause", 0, 200);
			MethodButton(panel, "ResumeButton", pause, "Close", 0, 0);
			MethodButton(panel, "PauseStageSelectButton", manager, "StageSelect", 0, -120);

			var backKey = Add<StageBackButton>(Obj("StageBackKey", root), "pause", pause);

			var resultRoot = SlideDialog(root, "Result", out panel);
			var result = Add<StageDefaultStageResult>(resultRoot, SlideDialogFields(resultRoot, panel));
			Label(panel, "ResultLabel", "Clear!", 0, 200);
			var next = MethodButton(panel, "NextButton", result, "NextDefaultStage", 0, 0);
			MethodButton(panel, "ResultStageSelectButton", manager, "StageSelect", 0, -120);
			Set(result, "nextButton", next, "stageBackButton", backKey);

			Set(manager, board.Fields);
			Set(manager, "stageFilter", stageFilter, "pause", pause, "defaultStageResult", result, "titleLabel", title);
			Parts("Stage", root);
			return root;
		}

		/// <summary>A touchable button whose UIButton runs target's method.</summary>
		public static GameObject MethodButton(GameObject parent, string name, MonoBehaviour target, string method, float x, float y) {
			var go = Button(parent, name, x, y, 200, 80);
			Add<UIButton>(go).onClick.Add(new EventDelegate(target, method));
			return go;
		}

		/// <summary>An inactive dialog in front of the board: its front filter, and a panel that slides in from below
		/// (the dialog's tweener) holding a full-screen background that takes the touches.</summary>
		public static GameObject SlideDialog(GameObject root, string name, out GameObject panel) {
			var dialog = Obj(name + "Dialog", root);
			dialog.transform.localPosition = new Vector3(0, 0, -10);
			Add<BoxCollider>(Obj(name + "Filter", dialog), "size", new Vector3(Screen.width, Screen.height, 0));
			panel = Obj(name + "Panel", dialog, 0, -Screen.height);
			var background = Sprite(panel, name + "Background", "g_dialog", 0, 0, Screen.width, Screen.height);
			Add<BoxCollider>(background.gameObject, "size", new Vector3(Screen.width, Screen.height, 0));
			dialog.SetActive(false);
			return dialog;
		}

		/// <summary>SimpleDialog's fields for a dialog built by SlideDialog.</summary>
		public static object[] SlideDialogFields(GameObject dialog, GameObject panel) {
			var tween = Add<TweenPosition>(panel, "from", new Vector3(0, -Screen.height, 0), "to", Vector3.zero, "duration", 0.25f);
			tween.enabled = false;
			return new object[] { "frontFilter", dialog.transform.GetChild(0).gameObject, "tweener", new List<UITweener> { tween }, "appearance", new List<GameObject>() };
		}
	}
}
