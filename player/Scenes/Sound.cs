// The sound: SoundManager in the boot scene with one AudioSource per Sound value (objects named bgm, button, clear
// and hit), the title's BGM, and a button sound on the title's buttons.
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		static void Boot_Sound(GameObject root) {
			var sound = Obj("SoundManager", root);
			var sources = new AudioSource[4];
			string[] names = { "bgm", "button", "clear", "hit" };
			for (int i = 0; i < names.Length; i++)
				sources[i] = Add<AudioSource>(Obj(names[i], sound), "clip", new AudioClip());
			Add<SoundManager>(sound, "audioSourceList", new System.Collections.Generic.List<AudioSource>(sources));
		}

		/// <summary>The BGM starts with the title (after SoundManager has applied the saved mute).</summary>
		static void Title_Sound(GameObject root) {
			Add<SoundPlayer>(Obj("Bgm", root), "sound", Sound.bgm, "type", SoundType.BGM, "enable", true);
			foreach (var name in new[] { "DefaultStageButton", "UserStageButton", "ProduceButton", "SettingButton" })
				ButtonSound(root.transform.Find(name));
		}

		/// <summary>The button sound when the object is clicked.</summary>
		public static void ButtonSound(Transform button) {
			if (button != null) Add<SoundPlayer>(button.gameObject, "sound", Sound.button, "type", SoundType.SE, "click", true);
		}
	}
}
