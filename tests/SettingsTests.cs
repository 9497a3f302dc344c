using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class SettingsTests {
		static bool Checked(string choice) {
			return Game.Find(choice + "Check") != null;
		}

		[Fact]
		public void MuteIsKeptAcrossARestartAndAppliedToEverySource() {
			using (new Harness()) {
				Game.Start();
				Assert.Contains("[sound] bgm plays (loop)", Engine.Printed);
				Game.Click("SettingButton");
				Assert.True(Checked("SoundOn"));
				Game.Click("SoundOff");
				Assert.All(SoundManager.AudioSourceList, s => Assert.True(s.mute));

				Game.Start();
				Assert.Equal(4, SoundManager.AudioSourceList.Count);
				Assert.All(SoundManager.AudioSourceList, s => Assert.True(s.mute));
				Game.Click("SettingButton");
				Assert.True(Checked("SoundOff"));
				Assert.False(Checked("SoundOn"));
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[sound]"));
			}
		}

		[Fact]
		public void NotificationChoiceIsKeptAcrossARestart() {
			using (new Harness()) {
				Game.Start();
				Game.Click("SettingButton");
				Assert.True(Checked("NotificationOn"));
				Game.Click("NotificationOff");
				Assert.Contains("[phone] notification off", Engine.Printed);

				Game.Start();
				Assert.False(Cross.Android.Notification.Use);
				Game.Click("SettingButton");
				Assert.True(Checked("NotificationOff"));
				Assert.False(Checked("NotificationOn"));
			}
		}

		[Fact]
		public void BackKeyClosesTheDialogAndLeavesTheTitle() {
			using (new Harness()) {
				Game.Start();
				Game.Click("SettingButton");
				Assert.NotNull(Game.Find("Settings"));
				Game.Back();
				Assert.Null(Game.Find("Settings"));
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Game.Click("SettingButton");
				Game.Click("CloseButton");
				Assert.Null(Game.Find("Settings"));
			}
		}

		[Fact]
		public void OnlyOneBgmPlaysAndEffectsPlayOnce() {
			using (new Harness()) {
				Game.Start();
				var bgm = SoundManager.Play(Sound.bgm, SoundType.BGM);
				var hit = SoundManager.Play(Sound.hit, SoundType.SE);
				Assert.True(bgm.loop && bgm.isPlaying);
				Assert.False(hit.loop);
				Assert.Single(Engine.Printed, "[sound] bgm plays (loop)");
				SoundManager.Play(Sound.clear, SoundType.BGM);
				Assert.False(bgm.isPlaying);
				Game.Frames(60);
				Assert.False(hit.isPlaying);
			}
		}
	}
}
