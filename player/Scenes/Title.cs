// The Title scene: its manager and a button to each scene the title leads to.
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		/// <summary>
		/// Builds the title scene's object tree and returns its root. The three scene buttons stand
		/// 100 apart on the vertical axis (at 100, 0 and -100), below the label at 300.
		/// </summary>
		public static GameObject Title() {
			var root = Root("Title");
			Add<TitleManager>(root);
			Label(root, "TitleLabel", "One Stroke", 0, 300);
			SceneButton(root, "DefaultStageButton", Scene.DefaultStage, 0, 100);
			SceneButton(root, "UserStageButton", Scene.UserStage, 0, 0);
			SceneButton(root, "ProduceButton", Scene.Produce, 0, -100);
			Parts("Title", root);
			return root;
		}

		public static GameObject SceneButton(GameObject parent, string name, Scene scene, float x, float y) {
			var go = Button(parent, name, x, y);
			// Each scene button is set to fade out, move to its scene with SceneCache.None, then
			// fade in. The settings are given as alternating field names and values.
			Add<SceneChangeButton>(go, "scene", scene, "sceneCache", SceneCache.None, "out", SceneEffect.FadeOut, "in", SceneEffect.FadeIn);
			return go;
		}

		public static GameObject BackButton(GameObject parent, string name = "BackButton", float x = -250, float y = 420) {
			var go = Button(parent, name, x, y);
			Add<SceneBackButton>(go, "out", SceneEffect.FadeOut, "in", SceneEffect.FadeIn);
			// Both back components on this button get the same fade-out and fade-in pair.
			Add<AndroidBackButtonSceneTransition>(go, "out", SceneEffect.FadeOut, "in", SceneEffect.FadeIn);
			return go;
		}
	}
}
