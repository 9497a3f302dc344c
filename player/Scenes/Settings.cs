// The settings dialog of the title: SettingManager with its three radio groups (sound off/on, colour Blue/Green/Red,
// notifications off/on) and the Play Games sign-in switch, opened by the title's SettingButton and closed by its
// CloseButton or the back key.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using static Player.Build;

namespace Player {
	public static partial class Scenes {
		static void Title_Settings(GameObject root) {
			var settings = Obj("Settings", root);
			settings.SetActive(false);
			var filter = Button(settings, "SettingsFilter", 0, 0, Screen.width, Screen.height);
			filter.SetActive(false);
			var panel = Obj("SettingsPanel", settings);
			var tween = Add<TweenPosition>(panel, "from", new Vector3(0, -Screen.height, 0), "to", Vector3.zero, "duration", 0.3f);
			tween.enabled = false;
			Label(panel, "SettingsTitle", "Settings", 0, 300);
			var sound = Radio(panel, "Sound", 150, "SoundOff", "SoundOn");
			var color = Radio(panel, "Color", 0, "Blue", "Green", "Red");
			var notification = Radio(panel, "Notification", -150, "NotificationOff", "NotificationOn");
			ButtonSound(PlayGamesSwitch(panel, 0, -270).transform);
			var close = Button(panel, "CloseButton", 0, -380);
			ButtonSound(close.transform);
			var manager = Add<SettingManager>(settings, "tweener", new List<UITweener> { tween }, "frontFilter", filter,
				"sound", sound, "color", color, "notification", notification);
			Add<UIButton>(close).onClick.Add(new EventDelegate(manager, "Close"));

			var open = Button(root, "SettingButton", 250, 420);
			Add<UIButton>(open).onClick.Add(new EventDelegate(manager, "Open"));
		}

		/// <summary>A RadioButtonManager over one button per choice, each with a check sprite shown when chosen.</summary>
		static RadioButtonManager Radio(GameObject parent, string name, float y, params string[] choices) {
			var group = Obj(name, parent, 0, y);
			var buttons = new List<RadioButton>();
			for (int i = 0; i < choices.Length; i++) {
				var button = Button(group, choices[i], (i - (choices.Length - 1) / 2f) * 150, 0);
				var check = Sprite(button, choices[i] + "Check", "check", 0, 0, 40, 40);
				check.gameObject.SetActive(false);
				buttons.Add(Add<RadioButton>(button, "check", check));
				ButtonSound(button.transform);
			}
			return Add<RadioButtonManager>(group, "radioButtonList", buttons);
		}

		/// <summary>The sprites the colour theme sets on each open board: points, stage lines, drawn lines, start and current.</summary>
		static void Screen_BoardTheme(StringBuilder sb) {
			foreach (var stage in Game.Active().Select(go => go.GetComponent<StageBace>()).Where(s => s != null)) {
				var map = (StagePointMap)Get(stage, "stagePointMap");
				if (map == null || !map.gameObject.activeInHierarchy) continue;
				var names = map.GetComponentsInChildren<UISprite>().Where(s => s.spriteName.StartsWith("g_point") || s.spriteName.StartsWith("g_line"))
					.Select(s => s.spriteName).Distinct();
				sb.AppendLine("    theme " + string.Join(" ", names));
			}
		}
	}
}
