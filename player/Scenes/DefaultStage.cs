// The DefaultStage scene (stage select).
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject DefaultStage() {
			var root = Root("DefaultStage");
			Add<DefaultStageManager>(root);
			BackButton(root);
			return root;
		}
	}
}
