// The Produce scene: registering a creator name and icon (three panels that slide in turn), and My stages (the
// user's own stages in a recycled pool of rows, two stages a row) with the button to the stage editor.
using System.Text;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>
		/// Builds the Produce scene in dependency order. The back button, the register panels and
		/// the stage list are created first so that ProduceManager can be given references to all
		/// three.
		/// </summary>
		public static GameObject Produce() {
			var root = Root("Produce");
			var back = BackButton(root);
			var register = ProduceRegister(root);
			var list = ProduceStageList(root);
			Add<ProduceManager>(root, "produceRegisterManager", register, "produceStageListManager", list,
				"androidBackButtonSceneTransition", back);
			// Runs every static Produce_<part> method in name order. It comes last so those parts
			// find the finished hierarchy.
			Parts("Produce", root);
			return root;
		}

		/// <summary>A panel that slides in from the right (or out to the left) with a disabled TweenPosition.</summary>
		static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to) {
			// An enabled UITweener plays on its own, so the tween is switched off here. It stays
			// put until something plays it.
			var tween = Add<TweenPosition>(go, "from", from, "to", to, "duration", 0.3f);
			tween.enabled = false;
			return tween;
		}

		/// <summary>A button whose UIButton runs the named methods of the given targets in turn.</summary>
		static GameObject Calls(GameObject parent, string name, float x, float y, params object[] targetsAndMethods) {
			var go = Button(parent, name, x, y);
			var button = Add<UIButton>(go);
			// Reads the arguments as (target, method) pairs, and each pair becomes one onClick
			// delegate, run in list order. A trailing unpaired element is ignored, and a wrong
			// type throws on the cast. For example, (nameToIcon, "StartPlayForward", nameToIcon,
			// "EndPlayForward") adds two delegates.
			for (int i = 0; i + 1 < targetsAndMethods.Length; i += 2)
				button.onClick.Add(new EventDelegate((MonoBehaviour)targetsAndMethods[i], (string)targetsAndMethods[i + 1]));
			return go;
		}

		static ProduceRegisterManager ProduceRegister(GameObject root) {
			var manager = Add<ProduceRegisterManager>(Obj("RegisterManager", root));
			var panels = Obj("RegisterPanels", root);
			// Moves the whole RegisterPanels group down by one screen height. registerOut has only
			// this tween as its end, so it is what takes the register UI away after Decide.
			var panelsOut = Slide(panels, Vector3.zero, new Vector3(0, -Screen.height, 0));

			var name = Obj("RegisterNamePanel", panels);
			var icon = Obj("RegisterIconPanel", panels);
			var decision = Obj("RegisterDecisionPanel", panels);
			// The name panel starts centred and leaves to the left. The icon and decision panels
			// wait one screen width to the right and come to the centre. With a 720-wide screen,
			// the icon panel goes from (720,0,0) to (0,0,0).
			var nameTween = Slide(name, Vector3.zero, new Vector3(-Screen.width, 0, 0));
			var iconTween = Slide(icon, new Vector3(Screen.width, 0, 0), Vector3.zero);
			var decisionTween = Slide(decision, new Vector3(Screen.width, 0, 0), Vector3.zero);
			// Each manager pairs the incoming panel's tween (start) with the outgoing one's (end).
			// Next plays both forward and Back plays both in reverse, so the same pair serves both
			// directions.
			var nameToIcon = Add<ProduceRegisterTweenManager>(Obj("NameToIcon", root), "start", iconTween, "end", nameTween);
			var iconToDecision = Add<ProduceRegisterTweenManager>(Obj("IconToDecision", root), "start", decisionTween, "end", iconTween);
			var registerOut = Add<ProduceRegisterTweenManager>(Obj("RegisterOut", root), "end", panelsOut);

			// Name: the input and Next, which shows only for an acceptable name.
			Label(name, "RegisterNameTitle", "Enter your creator name", 0, 200);
			var inputGo = Obj("NameInput", name, 0, 50);
			var input = Add<UIInput>(inputGo, "label", Label(inputGo, "NameInputLabel", ""));
			input.defaultText = "Name";
			// Plays the icon panel in before the name panel out, both through the same manager.
			var nameNext = Calls(name, "NameNextButton", 200, -200, nameToIcon, "StartPlayForward", nameToIcon, "EndPlayForward");
			Add<ProduceRegisterName>(name, "input", input, "nextButton", nameNext);

			// Icon: the choices, Next once one is chosen, Back to the name.
			Label(icon, "RegisterIconTitle", "Choose your icon", 0, 300);
			var buttons = new ProduceRegisterIconButton[UserIcons];
			for (int i = 0; i < UserIcons; i++) {
				// Lays the icons out four to a row, 150 apart. x takes -225, -75, 75 and 225, and
				// each new row is 150 lower. For example, i = 5 gives x = -75, y = 0. Names and
				// sprite numbers are 1-based.
				var go = Button(icon, "IconButton" + (i + 1), -225 + 150 * (i % 4), 150 - 150 * (i / 4), 120, 120);
				go.GetComponent<UISprite>().spriteName = Define.IconSpriteBaceName + (i + 1);
				// The 130x130 frame sits behind the 120x120 icon, so a 5-unit border shows around
				// it. Its TweenColor is added disabled.
				var frame = Sprite(go, "IconFrame", "frame", 0, 0, 130, 130);
				var tweenColor = Add<TweenColor>(frame.gameObject);
				tweenColor.enabled = false;
				buttons[i] = Add<ProduceRegisterIconButton>(go, "icon", go.GetComponent<UISprite>(), "frame", frame, "tweenColor", tweenColor);
			}
			var iconNext = Calls(icon, "IconNextButton", 200, -200, iconToDecision, "StartPlayForward", iconToDecision, "EndPlayForward");
			Calls(icon, "IconBackButton", -200, -200, nameToIcon, "StartPlayReverse", nameToIcon, "EndPlayReverse");
			// The list is built from the array, so the order of buttonList is the order of
			// creation.
			Add<ProduceRegisterIcon>(icon, "nextButton", iconNext, "buttonList", new System.Collections.Generic.List<ProduceRegisterIconButton>(buttons));

			// Decision: the chosen name and icon, Decide (registers) and Back to the icons.
			Label(decision, "RegisterDecisionTitle", "Register with this name and icon?", 0, 300);
			var decisionName = Label(decision, "DecisionName", "", 0, 50);
			var decisionIcon = Sprite(decision, "DecisionIcon", "", 0, 150, 120, 120);
			// Calls manager.Decision first, then slides the register panels down.
			Calls(decision, "DecisionButton", 200, -200, manager, "Decision", registerOut, "EndPlayForward");
			Calls(decision, "DecisionBackButton", -200, -200, iconToDecision, "StartPlayReverse", iconToDecision, "EndPlayReverse");
			Add<ProduceRegisterDecision>(decision, "nameLabel", decisionName, "iconSprite", decisionIcon);

			// The order is name, icon, decision, which is the order the panels slide through.
			Set(manager, "register", new System.Collections.Generic.List<GameObject> { name, icon, decision });
			return manager;
		}

		/// <summary>Rows in the pool of My stages; Switch reuses them while the list scrolls.</summary>
		const int ProduceRows = 5;

		/// <summary>
		/// Builds the stage list inactive. The manager gets the clip panel, a hidden template row,
		/// the pooled rows and the scroll limits.
		/// </summary>
		static ProduceStageListManager ProduceStageList(GameObject root) {
			var parent = Obj("StageList", root);
			var nameLabel = Label(parent, "UserNameLabel", "", 0, 420);
			SceneButton(parent, "CreateButton", Scene.StageCreate, 250, 420);
			var tutorial = Sprite(parent, "TutorialSprite", "white", 0, -60, 600, 800);
			var scroll = Obj("StageListPanel", parent, 0, -60);
			// The 600x800 clip region is centred on the scroll object at y = -60. In parent
			// coordinates it spans y from -460 to 340.
			var panel = Add<UIPanel>(scroll, "baseClipRegion", new Vector4(0, 0, 600, 800));
			// Movement (0, 1) lets the list scroll only vertically.
			Add<UIScrollView>(scroll, "customMovement", new Vector2(0, 1));
			// Each limit lies 220 past a clip edge: 340 + 220 = 560 at the top and -460 - 220 =
			// -680 at the bottom.
			var limitTop = Obj("LimitTop", parent, 0, 560);
			var limitBottom = Obj("LimitBottom", parent, 0, -680);

			// The template row is made separately from the pool. It is only handed to the manager
			// and is hidden with the rest.
			var template = ProduceRow(scroll, "StageRow", 300);
			var rows = new System.Collections.Generic.List<ProduceStageIndexGroup>();
			for (int i = 0; i < ProduceRows; i++)
				rows.Add(ProduceRow(scroll, "StageRow " + i, 300 - 210 * i));
			template.gameObject.SetActive(false);
			foreach (var row in rows) row.gameObject.SetActive(false);
			// The whole list starts inactive, including the tutorial sprite and the name label.
			parent.SetActive(false);

			return Add<ProduceStageListManager>(Obj("StageListManager", root), "group", template, "panel", panel,
				"nameLabel", nameLabel, "limitTop", limitTop, "limitBottom", limitBottom, "parent", parent,
				"tutorialSprite", tutorial, "groupList", rows, "offset", new Vector3(0, -10, 0));
		}

		/// <summary>
		/// One row is a transparent 600x200 touch area holding two 290-wide stage cells at x = -150
		/// and x = 150.
		/// </summary>
		static ProduceStageIndexGroup ProduceRow(GameObject parent, string name, float y) {
			var row = Obj(name, parent, 0, y);
			var area = Sprite(row, "StageRowArea", "white", 0, 0, 600, 200);
			area.alpha = 0;
			var left = ProduceIndex(row, -150);
			var right = ProduceIndex(row, 150);
			return Add<ProduceStageIndexGroup>(row, "areaSprite", area, "indexList", new System.Collections.Generic.List<ProduceStageIndex> { left, right });
		}

		/// <summary>The rating each shown stage's star sprite draws (its width in star heights), e.g. "rating No.1: 4 stars".</summary>
		static void Screen_ProduceRating(StringBuilder sb) {
			// Named with the Screen_ prefix rather than Produce_, so Parts("Produce") never runs
			// it. It reads each active ProduceStageIndex's star sprite and divides its width by
			// its height. A 100x20 sprite prints "5" and an 80x20 one prints "4". The "0.#" format
			// drops a zero fraction and keeps one decimal, as in 4.5.
			foreach (var go in Game.Active()) {
				var index = go.GetComponent<ProduceStageIndex>();
				if (index == null) continue;
				var rate = (UISprite)Build.Get(index, "rateSprite");
				sb.AppendLine("  rating " + ((UILabel)Build.Get(index, "noLabel")).text + ": " + ((float)rate.width / rate.height).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + " stars");
			}
		}

		static ProduceStageIndex ProduceIndex(GameObject row, float x) {
			var go = Button(row, "StageIndex", x, 0, 290, 200);
			// The cell's own button sprite is hidden, and only its child labels and sprites show.
			go.GetComponent<UISprite>().alpha = 0;
			var statusBackground = Sprite(go, "StatusBackground", "white", 100, 80, 80, 30);
			// The status label is a child of its background, so it moves and hides with it.
			return Add<ProduceStageIndex>(go,
				"noLabel", Label(go, "No", "", -100, 80),
				"dateLabel", Label(go, "Date", "", 0, 50),
				"gridLabel", Label(go, "Grid", "", 0, 20),
				"rateSprite", Sprite(go, "Rate", "star", 0, -10, 100, 20),
				"favoritLabel", Label(go, "Favorites", "", 0, -40),
				"playLabel", Label(go, "Plays", "", -70, -70),
				"clearLabel", Label(go, "Clears", "", 70, -70),
				"statusLabel", Label(statusBackground.gameObject, "Status", ""),
				"statusBackground", statusBackground);
		}
	}
}
