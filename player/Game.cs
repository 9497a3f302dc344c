// The start: builds the boot scene, runs frames, and carries out the player's input; Screen() prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player {
	public static class Game {
		/// <summary>Frames run after each input, enough for the effects and tweens to finish.</summary>
		public const int SettleFrames = 90;

		static int printedUpTo;

		/// <summary>A fresh start of the app, as a new process would be: fresh statics, the boot scene, frames.</summary>
		public static void Start() {
			Engine.Reset();
			ResetStatics();
			com.obveza.utility.Dialog.CloseAll();
			printedUpTo = 0;
			Engine.LevelLoader = Scenes.Load;
			Scenes.Boot().SetActive(true);
			Engine.Frames(SettleFrames);
		}

		static Dictionary<FieldInfo, object> initialStatics;

		/// <summary>Static fields of the game's classes back to their values at the first start.</summary>
		static void ResetStatics() {
			if (initialStatics != null) {
				foreach (var pair in initialStatics) pair.Key.SetValue(null, pair.Value);
				return;
			}
			var assemblies = new[] { typeof(MainManager).Assembly, typeof(UIWidget).Assembly, typeof(com.obveza.utility.Dialog).Assembly };
			var types = new HashSet<Type>();
			foreach (var asm in assemblies)
				foreach (var t in asm.GetTypes())
					for (var b = t; b != null && b.Assembly != typeof(Engine).Assembly && b != typeof(object); b = b.BaseType)
						if (!b.ContainsGenericParameters) types.Add(b);
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (var t in types) {
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = f.GetValue(null);
			}
		}

		public static void Frames(int count = SettleFrames) { Engine.Frames(count); }

		/// <summary>The active object of that name; a trailing "#n" picks the n-th of several (1-based).</summary>
		public static GameObject Find(string name) {
			int nth = 1;
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
			var all = Active().Where(g => g.name == name).ToList();
			return all.Count >= nth && nth > 0 ? all[nth - 1] : null;
		}

		public static IEnumerable<GameObject> Active() {
			return Engine.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).Where(g => !Scenes.OffScreen(g));
		}

		public static bool Click(string name) {
			var go = Find(name);
			if (go == null) return Fail("no object " + name);
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			Frames();
			return true;
		}

		public static void Back() {
			Input.PressKey(KeyCode.Escape);
			Frames();
		}

		static bool Fail(string message) {
			Engine.Print("[player] " + message);
			return false;
		}

		/// <summary>The current scene, then the active labels, sprites and buttons by object name.</summary>
		public static string Screen() {
			var sb = new StringBuilder();
			sb.AppendLine("== " + SceneManager.CurrentScene + " ==");
			foreach (var go in Active()) {
				if (Scenes.OnBoard(go)) continue;
				var label = go.GetComponent<UILabel>();
				var sprite = go.GetComponent<UISprite>();
				bool button = go.GetComponents<MonoBehaviour>().Any(m => HasOnClick(m.GetType()));
				if (label == null && sprite == null && !button) continue;
				if (sprite != null && sprite.alpha <= 0 && label == null && !button) continue;
				var line = (button ? "[" + go.name + "]" : go.name);
				if (label != null) line += ": " + label.text;
				if (sprite != null && sprite.spriteName != go.name) line += " <" + sprite.spriteName + ">";
				sb.AppendLine("  " + line);
			}
			foreach (var m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).OrderBy(m => m.Name))
				if (m.Name.StartsWith("Screen_")) m.Invoke(null, new object[] { sb });
			return sb.ToString();
		}

		static readonly Dictionary<Type, bool> onClick = new Dictionary<Type, bool>();
		static bool HasOnClick(Type type) {
			bool has;
			if (!onClick.TryGetValue(type, out has)) {
				has = type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null) != null;
				onClick[type] = has;
			}
			return has;
		}
	}
}
