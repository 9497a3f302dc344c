using System.Collections.Generic;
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
			// Matches on the dialog's title only, so it does not matter which buttons the prompt
			// shows.
			return Engine.Printed.Exists(line => line.StartsWith("[phone] dialog \"Google Play Games\""));
		}

		[Fact]
		public void PositiveAnswerSignsInAndIsKeptForTheNextStart() {
			using (new Harness()) {
				Game.Start();
				Assert.True(Prompted());
				Assert.True(Dialog.Answer(Dialog.Positive));
				// Sign-in is checked only after Game.Frames, which lets it finish over later
				// frames.
				Game.Frames();
				Assert.True(GooglePlayGamesManager.IsLoggedIn);

				Game.Start();
				Assert.False(Prompted());
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
				// By the sum noted in ClearedCommunityStagePostsItsScoreOnlyWhileSignedIn,
				// stage_extra_total + stage_current: with no community clears, 0 + 1 = 1.
				Assert.Contains("[playgames] score 1 posted to LEADERBOARD_ID_USER_STAGE_CLEAR", Engine.Printed);
			}
		}

		[Fact]
		public void NegativeAnswerIsNotAskedAgainAndNeutralIs() {
			using (new Harness()) {
				Game.Start();
				// Neutral means not now, so the next start prompts again; Negative stops the
				// prompt on later starts.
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

				// The switch signs out at once and its label turns to Sign in; the sign-out holds
				// on the next start and no prompt opens.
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

		/// <summary>Another player publishes a stage; this player opens it from the community list and clears it.</summary>
		static void ClearCommunityStage(Harness h) {
			// The other device first needs a user, then its stage. In the problem 3_3_1_1_2_1_3_1,
			// the 3_3 grid is followed by 1-based x_y pairs. The pairs (1,1), (2,1) and (3,1) are
			// the row-col points 0-0, 0-1 and 0-2 that the trace below draws.
			h.State.Handle("/onedrawweb/rest/user/updateUserStatus", new Dictionary<string, string> { { "device_id", "other" }, { "user_name", "alice" }, { "icon_id", "2" } });
			h.State.Handle("/onedrawweb/rest/stage/updateUserStage", new Dictionary<string, string> {
				{ "device_id", "other" }, { "stage_id", "-1" }, { "problem", "3_3_1_1_2_1_3_1" }, { "difficulty", "1" }, { "delete_flg", "0" } });
			Game.Click("UserStageButton");
			Game.Click("Stage 0");
			Commands.trace(new[] { "0-0", "0-1", "0-2" });
			Assert.Equal("Clear!", Game.Find("UserResultLabel").GetComponent<UILabel>().text);
		}

		[Fact]
		public void ClearedCommunityStagePostsItsScoreOnlyWhileSignedIn() {
			using (var h = new Harness()) {
				Game.Start();
				Dialog.Answer(Dialog.Negative);
				Game.Frames();
				ClearCommunityStage(h);
				// Prompt declined, so the clear posts nothing to Play Games.
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[playgames]"));

				Game.Start();
				Game.Click("SettingButton");
				Game.Click("PlayGamesSwitch");
				Game.Click("CloseButton");
				// Only lines from here on count, so the first clear's lines are not seen again.
				Engine.Printed.Clear();
				ClearCommunityStage(h);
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
				// 50 community clears earn the user stage achievement, not the built-in one.
				Assert.Contains("[playgames] achievement ACHIEVEMENT_ID_USER_STAGE_CLEAR_50 unlocked", Engine.Printed);
				// Fifty reaches the 50 mark but not the 100 one.
				Assert.DoesNotContain("[playgames] achievement ACHIEVEMENT_ID_USER_STAGE_CLEAR_100 unlocked", Engine.Printed);
				Assert.DoesNotContain(Engine.Printed, l => l.Contains("ACHIEVEMENT_ID_LOCAL_STAGE_CLEAR"));
			}
		}

		[Fact]
		public void PublishingAStageWhileSignedInUnlocksStageCreate() {
			using (var h = new Harness()) {
				// A user name on the server makes this device a registered creator, so Produce
				// opens the stage list rather than the name form.
				h.State.UserOf("device-0001").UserName = "Ann";
				Game.Start();
				Dialog.Answer(Dialog.Positive);
				Game.Frames();
				Game.Click("ProduceButton");
				Game.Click("CreateButton");
				Game.Click("GridDecideButton");
				// Four points make three lines, the least a stage needs to be published.
				Commands.trace(new[] { "0-0", "0-1", "1-1", "1-0" });
				Game.Click("PublishButton");
				Game.Click("PublishYesButton");
				Assert.Single(h.State.Stages);
				Game.Click("PublishedOkButton");
				Assert.Contains("[playgames] achievement ACHIEVEMENT_ID_STAGE_CREATE unlocked", Engine.Printed);
			}
		}
	}
}
