// Player commands of the stage scenes: trace through a board's points, swipe the stage select's pages.
using System.Collections.Generic;
using UnityEngine;

namespace Player {
	public static partial class Commands {
		/// <summary>trace &lt;point&gt; &lt;point&gt; ...: touch down on the first point ("row-column", as "Point 0-1" is named),
		/// move through the others in several frames each, lift on the last. One point is a tap.</summary>
		public static void trace(string[] args) {
			var positions = new List<Vector2>();
			foreach (var name in args) {
				Vector2 position;
				if (!Tracing.Position(name, out position)) {
					Engine.Print("[player] no point " + name);
					return;
				}
				positions.Add(position);
			}
			if (positions.Count == 0) return;
			Tracing.Stroke(positions);
			Game.Frames();
		}

		/// <summary>swipe left|right: a quick flick across the middle of the screen.</summary>
		public static void swipe(string[] args) {
			float direction = args.Length > 0 && args[0] == "right" ? 1 : -1;
			var from = new Vector2(Screen.width / 2f - direction * 150, Screen.height / 2f);
			var to = new Vector2(Screen.width / 2f + direction * 150, Screen.height / 2f);
			Tracing.Stroke(new List<Vector2> { from, to });
			Game.Frames();
		}
	}

	/// <summary>Touches on the screen, one frame each.</summary>
	public static class Tracing {
		public const int Steps = 4;

		/// <summary>The screen position of a board point, through its board's camera.</summary>
		public static bool Position(string point, out Vector2 position) {
			position = Vector2.zero;
			var go = Game.Find(Scenes.PointName + " " + point);
			var map = go == null ? null : go.transform.parent.GetComponent<StagePointMap>();
			if (map == null) return false;
			position = ((Camera)Build.Get(map, "camera")).WorldToScreenPoint(go.transform.position);
			return true;
		}

		/// <summary>Down on the first position, through the others in Steps frames each, up on the last.</summary>
		public static void Stroke(List<Vector2> positions) {
			Touch(TouchPhase.Began, positions[0]);
			for (int i = 1; i < positions.Count; i++)
				for (int k = 1; k <= Steps; k++)
					Touch(TouchPhase.Moved, Vector3.Lerp(positions[i - 1], positions[i], (float)k / Steps));
			Touch(TouchPhase.Ended, positions[positions.Count - 1]);
		}

		public static void Touch(TouchPhase phase, Vector2 position) {
			Input.SetTouch(phase, position);
			Engine.Frame();
		}
	}
}
