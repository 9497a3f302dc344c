/*
 * Exercises the title's settings dialog and the sound layer. The mute, notification and colour
 * choices are kept across a second Game.Start, and the theme reskins a stage board's sprites. The
 * colour radio buttons keep their choice after a sibling is destroyed, and SoundManager keeps one
 * looping BGM while effects play once. A choice counts as selected when a GameObject named after
 * it plus "Check" exists.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class SettingsTests {
		/// <summary>
		/// Asserting the opposite choice false as well rules out two marks showing at once.
		/// </summary>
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

				// The second start reads the kept mute setting, so all four sources come up muted.
				// The last check expects no [sound] line at all, so a muted start prints none.
				Game.Start();
				Assert.Equal(4, SoundManager.AudioSourceList.Count);
				Assert.All(SoundManager.AudioSourceList, s => Assert.True(s.mute));
				Game.Click("SettingButton");
				Assert.True(Checked("SoundOff"));
				Assert.False(Checked("SoundOn"));
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[sound]"));
			}
		}

		static void OpenStage1() {
			Game.Click("DefaultStageButton");
			Game.Click("StageButton 1");
			Assert.Equal(Scene.Stage, SceneManager.CurrentScene);
		}

		/// <summary>
		/// Returns the distinct sprite names of active objects whose name starts with the prefix. A
		/// one-element array means every match shares a sprite, and the "Line" prefix does not
		/// match "StageLine" objects.
		/// </summary>
		static string[] Sprites(string name) {
			return Game.Active().Where(g => g.name.StartsWith(name)).Select(g => g.GetComponent<UISprite>().spriteName).Distinct().ToArray();
		}

		[Fact]
		public void ChoosingRedReskinsAnOpenBoardAndTheNextOne() {
			using (new Harness()) {
				Game.Start();
				OpenStage1();
				// Sprite names carry the theme's number: 1 before any choice, 3 for Red and 2 for
				// Green, as asserted below. Line sprites add a second number, 1 for stage lines
				// and 2 for drawn ones.
				Commands.trace(new[] { "1-0", "0-1" });
				Assert.Equal(new[] { "g_point_1" }, Sprites("Point "));
				Assert.Equal(new[] { "g_line_1_2" }, Sprites("Line"));

				Global.Theme = Theme.Red; // what the dialog's colour choice does; the dialog is the title's
				Assert.Equal(new[] { "g_point_3" }, Sprites("Point "));
				Assert.Equal(new[] { "g_line_3_1" }, Sprites("StageLine"));
				Assert.Equal(new[] { "g_line_3_2" }, Sprites("Line"));
				Assert.Equal(new[] { "g_point_start_3" }, Sprites("StartPoint"));
				Assert.Equal(new[] { "g_point_now_3" }, Sprites("CurrentPoint"));

				// A restart and reopen show that Red was kept, and a choice made from the title
				// applies to the next board built.
				Game.Start();
				Game.Click("SettingButton");
				Assert.True(Checked("Red"));
				Game.Click("Green");
				Game.Click("CloseButton");
				OpenStage1();
				Assert.Equal(new[] { "g_point_2" }, Sprites("Point "));
				Assert.Equal(new[] { "g_line_2_1" }, Sprites("StageLine"));
			}
		}

		[Fact]
		public void EachPointTakenPlaysTheHitAndAClearTheClearSound() {
			using (new Harness()) {
				Game.Start();
				OpenStage1();
				// Cleared so that the counts below see only this trace's sounds. Five points give
				// five hits, so the first point touched plays one too, and the trace clears stage
				// 1 for one clear sound.
				Engine.Printed.Clear();
				Commands.trace(new[] { "1-0", "0-1", "1-2", "2-1", "1-0" });
				Assert.Equal(5, Engine.Printed.Count(l => l == "[sound] hit plays"));
				Assert.Single(Engine.Printed, "[sound] clear plays");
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
				// After the restart the stored choice is read back into Notification.Use.
				Assert.False(Cross.Android.Notification.Use);
				Game.Click("SettingButton");
				Assert.True(Checked("NotificationOff"));
				Assert.False(Checked("NotificationOn"));
			}
		}

		[Fact]
		public void BackKeyAndCloseButtonCloseTheDialog() {
			using (new Harness()) {
				Game.Start();
				Game.Click("SettingButton");
				Assert.NotNull(Game.Find("Settings"));
				// Back closes the open dialog and leaves the title scene in place.
				Game.Back();
				Assert.Null(Game.Find("Settings"));
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Game.Click("SettingButton");
				Game.Click("CloseButton");
				Assert.Null(Game.Find("Settings"));
			}
		}

		[Fact]
		public void AfterAButtonIsDestroyedTheLastOneCanStillBeChosen() {
			using (new Harness()) {
				Game.Start();
				Game.Click("SettingButton");
				Game.Click("Red");
				var color = Game.Find("Color").GetComponent<RadioButtonManager>();
				// Unity's Destroy takes effect after the current frame, so one frame passes before
				// Index is set. Neither 1 nor -1 may change the Red choice.
				Object.Destroy(Game.Find("Blue"));
				Game.Frames(1);
				color.Index = 1;
				Assert.True(Checked("Red"));
				color.Index = -1;
				Assert.True(Checked("Red"));
			}
		}

		[Fact]
		public void APausedBgmPlayerPausesAndPlaysAgain() {
			using (new Harness()) {
				Game.Start();
				var player = Game.Find("Bgm").GetComponent<SoundPlayer>();
				var bgm = SoundManager.AudioSourceList.First(s => s.name == "bgm");
				player.Pause();
				Assert.False(bgm.isPlaying);
				player.Play();
				Assert.True(bgm.isPlaying);
			}
		}

		[Fact]
		public void OnlyOneBgmPlaysAndEffectsPlayOnce() {
			using (new Harness()) {
				Game.Start();
				// Game.Start has already started bgm and only one "(loop)" line is printed, so
				// asking for the playing BGM again does not start it twice. Playing another BGM
				// stops bgm, and 60 frames let the non-looping hit end.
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
