// The StageCreate scene (the stage editor): StageCreateManager on the board, the grid size picker (columns and rows,
// 3 to 5), the editing buttons (Undo, Reset, Save, Delete, Publish), the saved, overwrite and delete dialogs, and the
// publish dialogs of StageCreateRegister (confirm, published, failed, not enough lines).
using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>
		/// Builds the stage editor. The manager is added first because the buttons and the grid
		/// tween's onFinished point at it.
		/// </summary>
		public static GameObject StageCreate() {
			var root = Root("StageCreate");
			var manager = Add<StageCreateManager>(root);
			BackButton(root);
			var board = Board(root);

			// The grid size picker; when its slide out ends the editor opens on an empty board of that size.
			var gridPanel = Obj("GridPanel", root);
			// A z of -5 puts the grid picker in front of the board.
			gridPanel.transform.localPosition = new Vector3(0, 0, -5);
			// The full-screen background has a collider, so touches stop at the picker instead of
			// reaching the board.
			Add<BoxCollider>(Sprite(gridPanel, "GridBackground", "g_dialog", 0, 0, Screen.width, Screen.height).gameObject,
				"size", new Vector3(Screen.width, Screen.height, 0));
			Label(gridPanel, "GridTitle", "Grid size", 0, 250);
			var col = Picker(gridPanel, "Col", 100);
			var row = Picker(gridPanel, "Row", -50);
			// The start position is read after the line that sets it, so the slide begins at
			// (0,0,-5). It drops one screen height and keeps the same z.
			var gridOut = Add<TweenPosition>(gridPanel, "from", gridPanel.transform.localPosition,
				"to", new Vector3(0, -Screen.height, -5), "duration", 0.25f);
			gridOut.enabled = false;
			// When the slide-out finishes, the manager's DecisionSquares runs. The board therefore
			// opens only after the picker has left.
			gridOut.onFinished.Add(new EventDelegate(manager, "DecisionSquares"));
			var grid = Add<StageCreateSelectGrid>(gridPanel, "col", col, "row", row, "tweener", gridOut);
			MethodButton(gridPanel, "GridDecideButton", grid, "Finish", 0, -250);
			gridPanel.SetActive(false);

			// The editing buttons, sliding in from below.
			var uiPanel = Obj("CreatePanel", root);
			MethodButton(uiPanel, "UndoButton", manager, "Undo", -200, -300);
			MethodButton(uiPanel, "ResetButton", manager, "Reset", 0, -300);
			MethodButton(uiPanel, "SaveButton", manager, "SaveCheck", 200, -300);
			MethodButton(uiPanel, "DeleteButton", manager, "DeleteCheck", -100, -400);
			MethodButton(uiPanel, "PublishButton", manager, "Publish", 100, -400);
			// The editing buttons rise 300 units into place.
			var uiIn = Add<TweenPosition>(uiPanel, "from", new Vector3(0, -300, 0), "to", Vector3.zero, "duration", 0.25f);
			uiIn.enabled = false;
			var ui = Add<StageCreateCreateUI>(uiPanel, "tweener", uiIn);
			uiPanel.SetActive(false);

			GameObject panel;
			var save = Dialog2(root, "Saved", out panel);
			Label(panel, "SavedLabel", "The stage is saved.", 0, 100);
			MethodButton(panel, "SavedOkButton", save, "Close", 0, -100);

			var saveCheck = Dialog2(root, "Overwrite", out panel);
			Label(panel, "OverwriteLabel", "Overwrite the saved stage?", 0, 100);
			// The order matters here. The stage is saved, the overwrite dialog closes, and then
			// the Saved dialog plays.
			Calls(panel, "OverwriteYesButton", -150, -100, manager, "Save", saveCheck, "Close", save, "Play");
			MethodButton(panel, "OverwriteNoButton", saveCheck, "Close", 150, -100);

			var deleteCheck = Dialog2(root, "Delete", out panel);
			Label(panel, "DeleteLabel", "Delete the saved stage?", 0, 100);
			// Deletes first, then closes the confirmation.
			Calls(panel, "DeleteYesButton", -150, -100, manager, "Delete", deleteCheck, "Close");
			MethodButton(panel, "DeleteNoButton", deleteCheck, "Close", 150, -100);

			var register = PublishDialogs(root);

			// The board's fields are set before the editor-specific references, and Parts runs
			// after both.
			Set(manager, board.Fields);
			Set(manager, "grid", grid, "ui", ui, "register", register, "save", save, "saveCheck", saveCheck, "deleteCheck", deleteCheck);
			Parts("StageCreate", root);
			return root;
		}

		/// <summary>A RadioText of 3, 4 and 5 with its label and its minus and plus buttons.</summary>
		static RadioText Picker(GameObject parent, string name, float y) {
			var go = Obj(name + "Picker", parent, 0, y);
			// Only "Col" gets the title "Columns". Any other name gets "Rows".
			Label(go, name + "Title", name == "Col" ? "Columns" : "Rows", -200, 0);
			var elements = new RadioText.Element[3];
			// The three elements hold the values 3, 4 and 5, with the same text in both languages.
			for (int i = 0; i < 3; i++)
				elements[i] = new RadioText.Element { value = i + 3, jpText = (i + 3).ToString(), usText = (i + 3).ToString() };
			// The save key is "StageCreate.Col" or "StageCreate.Row", so each picker has its own
			// key. roop is set to false.
			var radio = Add<RadioText>(go, "label", Label(go, name + "Label", "", 50, 0), "element", elements,
				"saveKey", "StageCreate." + name, "roop", false);
			// Minus sits at -60 and plus at 160, on either side of the value label at 50.
			MethodButton(go, name + "MinusButton", radio, "Minus", -60, 0);
			MethodButton(go, name + "PlusButton", radio, "Plus", 160, 0);
			return radio;
		}

		/// <summary>A SimpleDialog2 built on SlideDialog: it slides in from below and out again.</summary>
		static SimpleDialog2 Dialog2(GameObject root, string name, out GameObject panel) {
			// SlideDialog's panel is already one screen height below and inactive. Two mirror
			// tweens are added: open rises to the centre and close drops back.
			var dialog = SlideDialog(root, name, out panel);
			var open = Add<TweenPosition>(panel, "from", new Vector3(0, -Screen.height, 0), "to", Vector3.zero, "duration", 0.25f);
			var close = Add<TweenPosition>(panel, "from", Vector3.zero, "to", new Vector3(0, -Screen.height, 0), "duration", 0.25f);
			open.enabled = close.enabled = false;
			// Child 0 is the Filter, because SlideDialog creates it first under the dialog.
			return Add<SimpleDialog2>(dialog, "frontFilter", dialog.transform.GetChild(0).gameObject,
				"open", new List<UITweener> { open }, "close", new List<UITweener> { close }, "appearance", new List<GameObject>());
		}

		static StageCreateRegister PublishDialogs(GameObject root) {
			var go = Obj("PublishDialogs", root);
			// At z = -10, one shared filter sits behind all four publish panels.
			go.transform.localPosition = new Vector3(0, 0, -10);
			Add<BoxCollider>(Obj("PublishFilter", go), "size", new Vector3(Screen.width, Screen.height, 0));
			// The register is added before the panels, because their buttons call its methods.
			var register = Add<StageCreateRegister>(go);
			GameObject panel;
			var check = PublishPanel(go, "PublishCheck", out panel);
			Label(panel, "PublishCheckLabel", "Publish this stage?", 0, 100);
			MethodButton(panel, "PublishYesButton", register, "CheckYes", -150, -100);
			MethodButton(panel, "PublishNoButton", register, "CheckNo", 150, -100);
			var success = PublishPanel(go, "Published", out panel);
			Label(panel, "PublishedLabel", "The stage is published.", 0, 100);
			MethodButton(panel, "PublishedOkButton", register, "SuccessOK", 0, -100);
			var failure = PublishPanel(go, "PublishFailed", out panel);
			Label(panel, "PublishFailedLabel", "The stage could not be published.", 0, 100);
			MethodButton(panel, "PublishFailedOkButton", register, "FailureOK", 0, -100);
			var notEnough = PublishPanel(go, "NotEnough", out panel);
			var notEnoughLabel = Label(panel, "NotEnoughLabel", "A stage needs at least #1 lines.", 0, 100);
			MethodButton(panel, "NotEnoughOkButton", register, "NotEnoughOK", 0, -100);
			Set(register, "check", check, "success", success, "failure", failure, "notEnough", notEnough, "notEnoughLabel", notEnoughLabel);
			go.SetActive(false);
			return register;
		}

		/// <summary>An inactive panel with the opening (slide in from below) and closing (slide out) tweens.</summary>
		static StageCreateRegister.Tweener PublishPanel(GameObject parent, string name, out GameObject panel) {
			// The panel starts one screen height down. Its background is 500 tall, not full
			// screen.
			panel = Obj(name + "Panel", parent, 0, -Screen.height);
			Sprite(panel, name + "Background", "g_dialog", 0, 0, Screen.width, 500);
			var start = Add<TweenPosition>(panel, "from", new Vector3(0, -Screen.height, 0), "to", Vector3.zero, "duration", 0.25f);
			var end = Add<TweenPosition>(panel, "from", Vector3.zero, "to", new Vector3(0, -Screen.height, 0), "duration", 0.25f);
			start.enabled = end.enabled = false;
			panel.SetActive(false);
			// The Tweener is created with new rather than added to an object, and its fields are
			// filled by name through Set.
			var tweener = new StageCreateRegister.Tweener();
			Set(tweener, "start", start, "end", end);
			return tweener;
		}
	}
}
