// The boot scene: the managers that live for the whole run, and the scene effects.
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		public static GameObject Boot() {
			var root = Root("Boot");
			var main = Obj("MainManager", root);
			Add<MainManager>(main);
			Add<Utility>(Obj("Utility", root));
			Add<Cross.JsonManager>(Obj("JsonManager", root));
			Add<RewardFirstThrow>(Obj("RewardFirstThrow", root));
			Add<Cross.Android.AlertDialog>(Obj("AlertDialog", root));
			Add<Cross.Android.UrlScheme>(Obj("UrlScheme", root));

			var manager = Obj("SceneManager", root);
			Add<SceneManager>(manager);
			var curtain = Sprite(manager, "Curtain", "black", 0, 0, Screen.width, Screen.height);
			curtain.alpha = 0;
			Add<SceneEffectFadeOut>(Obj("FadeOut", manager), "sprite", curtain, "speedPerFrame", 0.1f);
			Add<SceneEffectFadeIn>(Obj("FadeIn", manager), "sprite", curtain, "speedPerFrame", 0.1f);
			Add<SceneEffectInitIn>(Obj("InitIn", manager), "sprite", curtain, "speedPerFrame", 0.1f);
			Add<SceneEffectInitOut>(Obj("InitOut", manager));

			var loading = Obj("Loading", root);
			var loadingRoot = Obj("LoadingRoot", loading);
			var panel = Add<UIPanel>(loadingRoot);
			var background = Sprite(loadingRoot, "LoadingBackground", "black", 0, 0, Screen.width, Screen.height);
			var loadingSprite = Sprite(loadingRoot, "LoadingIcon", "loading");
			var tweener = Add<TweenColor>(loadingSprite.gameObject);
			tweener.enabled = false;
			loadingRoot.SetActive(false);
			Add<Loading>(loading, "root", loadingRoot, "panel", panel, "tweener", tweener, "loadingSprite", loadingSprite, "backgroundSprite", background);

			var filter = Obj("Filter", root);
			var filterRoot = Button(filter, "FilterOverlay", 0, 0, Screen.width, Screen.height);
			filterRoot.SetActive(false);
			Add<Filter>(filter, "root", filterRoot);

			Parts("Boot", root);
			return root;
		}
	}
}
