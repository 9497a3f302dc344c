using com.obveza.utility;
using Cross;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class PlayGamesTests {
		[Fact]
		public void PositiveAnswerSignsInAndIsKeptForTheNextStart() {
			using (new Harness()) {
				Game.Start();
				Assert.Equal("Google Play Games", Dialog.Open.Title);
				Assert.True(Dialog.Answer(Dialog.Positive));
				Game.Frames();
				Assert.True(GooglePlayGamesManager.IsLoggedIn);

				Game.Start();
				Assert.Null(Dialog.Open);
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
				Assert.NotNull(Dialog.Open);
				Dialog.Answer(Dialog.Negative);
				Game.Frames();

				Game.Start();
				Assert.Null(Dialog.Open);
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
				Assert.Null(Dialog.Open);

				Game.Click("SettingButton");
				Game.Click("PlayGamesSwitch");
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
				Assert.Equal("Sign out", Game.Find("PlayGamesSwitchLabel").GetComponent<UILabel>().text);
				Game.Start();
				Assert.True(GooglePlayGamesManager.IsLoggedIn);
			}
		}
	}
}
