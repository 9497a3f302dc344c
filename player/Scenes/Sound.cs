// The sound: SoundManager in the boot scene with one AudioSource per Sound value (objects named bgm, button, clear
// and hit), the title's BGM, a button sound on the title's and the Stage scene's buttons, and the clear sound when a
// result of the Stage scene opens. (The hit sound is StageBace's own, on each point taken.)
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
				ButtonSound(Child(root.transform, name));
		}

		static void Stage_Sound(GameObject root) {
			foreach (var name in new[] { "PauseButton", "UndoButton", "ResetButton", "PauseDialog/PausePanel/ResumeButton",
				"PauseDialog/PausePanel/PauseStageSelectButton", "ResultDialog/ResultPanel/NextButton", "ResultDialog/ResultPanel/ResultStageSelectButton",
				"UserResultDialog/UserResultPanel/ResultListButton", "UserResultDialog/UserResultPanel/ResultOtherButton" })
				ButtonSound(Child(root.transform, name));
			foreach (var name in new[] { "ResultDialog", "UserResultDialog" }) {
				var result = root.transform.Find(name);
				if (result != null) Add<SoundPlayer>(Obj("ClearSound", result.gameObject), "sound", Sound.clear, "type", SoundType.SE, "enable", true);
			}
		}

		/// <summary>The child at a path of names ("a/b"); null when there is none.</summary>
		static Transform Child(Transform parent, string path) {
			foreach (var name in path.Split('/'))
				if (parent != null) parent = parent.Find(name);
			return parent;
		}

		/// <summary>The button sound when the object is clicked.</summary>
		public static void ButtonSound(Transform button) {
			if (button != null) Add<SoundPlayer>(button.gameObject, "sound", Sound.button, "type", SoundType.SE, "click", true);
		}
	}
}
