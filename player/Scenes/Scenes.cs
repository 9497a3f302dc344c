// The scenes the Unity player would load from the game's scene files, built in code with only the objects and
// serialized references their scripts look up. One static method per Scene value, named as the value
// (Application.LoadLevelAdditive(scene.ToString()) asks for it); each group of scenes and parts is in its own file.
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player {
	public static partial class Scenes {
		public static void Load(string name) {
			var method = typeof(Scenes).GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, new System.Type[0], null);
			if (method == null) {
				Engine.Print("[player] no scene " + name);
				return;
			}
			var root = (GameObject)method.Invoke(null, null);
			root.SetActive(true);
		}

		/// <summary>Runs every part that another file adds to a scene: static methods named "<scene>_<part>(GameObject root)".</summary>
		static void Parts(string scene, GameObject root) {
			foreach (var m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).OrderBy(m => m.Name))
				if (m.Name.StartsWith(scene + "_")) m.Invoke(null, new object[] { root });
		}
	}
}
