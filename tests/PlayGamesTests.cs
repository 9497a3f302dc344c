using System.Linq;
using com.obveza.utility;
using Cross;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class PlayGamesTests {
		/// <summary>Whether this start asked to sign in (other prompts, as the rate prompt, may open too).</summary>
		static bool Prompted() {
			return Engine.Printed.Exists(line => line.StartsWith("[phone] dialog \"Google Play Games\""));
		}

		[Fact]
		public void PositiveAnswerSignsInAndIsKeptForTheNextStart() {
			using (new Harness()) {
				Game.Start();
				Assert.True(Prompted());
				Assert.True(Dialog.Answer(Dialog.Positive));
				Game.Frames();
				Assert.True(GooglePlayGamesManager.IsLoggedIn);

				Game.Start();
				Assert.False(Prompted());
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
				Assert.Contains("[playgames] score 1 posted to LEADERBOARD_ID_USER_STAGE_CLEAR", Engine.Printed);
			}
		}

		[Fact]
		public void NegativeAnswerIsNotAskedAgainAndNeutralIs() {
			using (new Harness()) {
				Game.Start();
				Dialog.Answer(Dialog.Neutral);
				Game.Frames();
				Game.Start();
				Assert.True(Prompted());
				Dialog.Answer(Dialog.Negative);
				Game.Frames();

				Game.Start();
				Assert.False(Prompted());
				Assert.False(GooglePlayGamesManager.IsLoggedIn);
			}
		}

		[Fact]
		public void SwitchSignsOutAndInAgain() {
			using (new Harness()) {
				Game.Start();
				Dialog.Answer(Dialog.Positive);
				Game.Frames();
				Game.Click("SettingButton");
				Assert.Equal("Sign out", Game.Find("PlayGamesSwitchLabel").GetComponent<UILabel>().text);

				Game.Click("PlayGamesSwitch");
				Assert.False(GooglePlayGamesManager.IsLoggedIn);
				Assert.Equal("Sign in", Game.Find("PlayGamesSwitchLabel").GetComponent<UILabel>().text);
				Game.Start();
				Assert.False(GooglePlayGamesManager.IsLoggedIn);
				Assert.False(Prompted());

				Game.Click("SettingButton");
				Game.Click("PlayGamesSwitch");
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
				Assert.Equal("Sign out", Game.Find("PlayGamesSwitchLabel").GetComponent<UILabel>().text);
				Game.Start();
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
			}
		}

		/// <summary>A community stage of another player, opened in the Stage scene as the community list does
		/// (StageManager.SelectStage, then the scene), and traced to its clear.</summary>
		static void ClearCommunityStage(Harness h, int id) {
			h.State.Stages.Add(new ServerState.Stage { StageId = id, OwnerDevice = "device-0002", Problem = "3_3_1_2_2_1_3_2_2_3_1_2", Width = 3, Height = 3 });
			StageManager.SelectStage(StageManager.StageType.User, id);
			SceneManager.ChangeScene(Scene.Stage, SceneEffect.FadeOut, SceneEffect.FadeIn);
			Game.Frames();
			Commands.trace(new[] { "1-0", "0-1", "1-2", "2-1", "1-0" });
			Assert.True(h.State.UserOf("device-0001").Results[id].Clear);
		}

		[Fact]
		public void ClearedCommunityStagePostsItsScoreOnlyWhileSignedIn() {
			using (var h = new Harness()) {
				Game.Start();
				Dialog.Answer(Dialog.Negative);
				Game.Frames();
				ClearCommunityStage(h, 7);
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[playgames]"));

				Game.Start();
				Game.Click("SettingButton");
				Game.Click("PlayGamesSwitch");
				Engine.Printed.Clear();
				ClearCommunityStage(h, 8);
				// stage_extra_total 2 (both community clears) + stage_current 1
				Assert.Equal(new[] { "[playgames] score 3 posted to LEADERBOARD_ID_USER_STAGE_CLEAR" }, Engine.Printed.Where(l => l.StartsWith("[playgames]")));
			}
		}

		[Fact]
		public void SignInPostsTheAchievementsTheStatusHasEarned() {
			using (var h = new Harness()) {
				var user = h.State.UserOf("device-0001");
				for (int id = 1; id <= 50; id++) user.Results[id] = new ServerState.Result { Clear = true };
				Game.Start();
				Dialog.Answer(Dialog.Positive);
				Game.Frames();
				Assert.Contains("[playgames] score 51 posted to LEADERBOARD_ID_USER_STAGE_CLEAR", Engine.Printed);
				Assert.Contains("[playgames] achievement ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_50 unlocked", Engine.Printed);
				Assert.DoesNotContain("[playgames] achievement ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR_100 unlocked", Engine.Printed);
			}
		}
	}
}
