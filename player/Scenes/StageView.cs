// The StageView scene: one of the user's own stages on the board in View mode (touches draw nothing), and the switch
// that makes it public or private. The screen shows the switch's state.
using System.Text;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject StageView() {
			var root = Root("StageView");
			var manager = Add<StageViewManager>(root);
			BackButton(root);
			var board = Board(root);

			// The switch: its knob slides right when it turns public (onTweener) and left when private (offTweener).
			var go = Button(root, "PublicSwitch", 0, -350, 160, 60);
			Label(go, "PublicSwitchLabel", "Public", -140, 0);
			var knob = Sprite(go, "SwitchKnob", "knob", -40, 0, 60, 60).gameObject;
			var on = Add<TweenPosition>(knob, "from", new Vector3(-40, 0, 0), "to", new Vector3(40, 0, 0), "duration", 0.2f);
			var off = Add<TweenPosition>(knob, "from", new Vector3(40, 0, 0), "to", new Vector3(-40, 0, 0), "duration", 0.2f);
			on.enabled = off.enabled = false;
			var button = Add<StageViewSwitchButton>(go, "onTweener", on, "offTweener", off);

			Set(manager, board.Fields);
			Set(manager, "switchButton", button);
			Parts("StageView", root);
			return root;
		}

		/// <summary>"switch: on" or "switch: off" for an open StageView.</summary>
		static void Screen_StageViewSwitch(StringBuilder sb) {
			foreach (var go in Game.Active()) {
				var button = go.GetComponent<StageViewSwitchButton>();
				if (button != null) sb.AppendLine("  switch: " + ((bool)Build.Get(button, "status") ? "on" : "off"));
			}
		}
	}
}
