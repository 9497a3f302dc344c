/*
 * Plays built-in and user stages through the Stage scene and checks the board text, progress and
 * server results. Open starts the game, sets the local progress and clicks the stage's button on
 * the stage select. Solution turns a stage's vertices into point names, and Board picks one line
 * of the text screen. Point names are zero-based "row-column", and progress lives in
 * StageData.CurrentDafaultStage and the server's LocalResults and Results.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>Built-in stages through the player's DefaultStage and Stage scenes.</summary>
	public class StageTests {
		const string Device = "device-0001";

		/// <summary>Starts the app and opens a built-in stage from the stage select, with the given progress.</summary>
		static void Open(int stage, int progress = 1) {
			Game.Start();
			StageData.CurrentDafaultStage = progress;
			Game.Click("DefaultStageButton");
			Game.Click("StageButton " + ((stage - 1) % 20 + 1));
			Assert.Equal(Scene.Stage, SceneManager.CurrentScene);
		}

		static void Trace(params string[] points) { Commands.trace(points); }

		/// <summary>The stage's own path, as point names ("row-column").</summary>
		static string[] Solution(int stage) {
			var v = StageData.LoadDefaultStage(stage);
			return Enumerable.Range(0, v.VertexCount).Select(i => (v.Vertex(i).y - 1) + "-" + (v.Vertex(i).x - 1)).ToArray();
		}

		/// <summary>
		/// Returns the first trimmed screen line that equals the key or starts with the key plus a
		/// space, or null. A missing path therefore reads as null, while an empty drawn list reads
		/// as just "drawn".
		/// </summary>
		static string Board(string line) {
			return Game.Screen().Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(line + " ") || l == line);
		}

		[Fact]
		public void ChooseAStageByPageAndOpenIt() {
			using (new Harness()) {
				Game.Start();
				StageData.CurrentDafaultStage = 23;
				Game.Click("DefaultStageButton");
				// Progress 23 opens the select on the second page, whose third button is stage 23
				// and which has no fourth.
				Assert.Contains("page 2 of 2", Game.Screen());
				Assert.Equal("23", Game.Find("StageButton 3").GetComponent<UILabel>().text);
				Assert.Null(Game.Find("StageButton 4"));

				Commands.swipe(new[] { "left" });
				Assert.Contains("page 1 of 2", Game.Screen());
				Assert.Equal("20", Game.Find("StageButton 20").GetComponent<UILabel>().text);
				Game.Click("PageMarker 1");
				Assert.Contains("page 2 of 2", Game.Screen());

				Game.Click("StageButton 2");
				Assert.Equal(Scene.Stage, SceneManager.CurrentScene);
				Assert.Equal("Stage 22", Game.Find("StageTitle").GetComponent<UILabel>().text);
				Assert.Equal("board 5x5:", Board("board").Substring(0, 10));
			}
		}

		[Fact]
		public void ThePauseDialogClosesWithAnEmptyTweenSlot() {
			using (new Harness()) {
				Open(1);
				Game.Click("PauseButton");
				var pause = Game.Find("PauseDialog").GetComponent<SimpleDialog>();
				((System.Collections.Generic.List<UITweener>)Build.Get(pause, "tweener")).Add(null);
				Game.Click("ResumeButton");
				Assert.Null(Game.Find("PauseDialog"));
			}
		}

		[Fact]
		public void PlayTracesUndoesResetsPausesAndSendsTheTryOnLeaving() {
			using (var h = new Harness()) {
				Open(1);
				Trace("1-0", "0-1", "1-2");
				// Each drawn segment is shown as a from/to pair. Tracing back from 1-2 to 0-1
				// afterwards leaves the path as it was.
				Assert.Equal("drawn 1-0/0-1 0-1/1-2", Board("drawn"));
				Trace("1-2", "0-1");
				Assert.Equal("path 1-0 0-1 1-2", Board("path"));
				Game.Click("UndoButton");
				Assert.Equal("path 1-0 0-1", Board("path"));
				Game.Click("ResetButton");
				Assert.Null(Board("path"));
				Assert.Equal("drawn", Board("drawn"));

				Trace("2-1");
				Game.Click("PauseButton");
				Assert.NotNull(Game.Find("PauseLabel"));
				// The first Back closes the pause dialog, and the second opens it again so that
				// PauseStageSelectButton can be clicked.
				Game.Back();
				Assert.Null(Game.Find("PauseLabel"));
				Game.Back();
				Game.Click("PauseStageSelectButton");
				Assert.Equal(Scene.DefaultStage, SceneManager.CurrentScene);
				// Leaving unsolved records stage 1 with a false local result.
				Assert.False(h.State.UserOf(Device).LocalResults[1]);
			}
		}

		[Fact]
		public void ClearShowsTheResultUnlocksAndSendsAndNextOpensTheNextStage() {
			using (var h = new Harness()) {
				Open(1);
				Trace(Solution(1));
				Assert.Equal("Clear!", Game.Find("ResultLabel").GetComponent<UILabel>().text);
				// Clearing stage 1 at progress 1 raises progress to 2.
				Assert.Equal(2, StageData.CurrentDafaultStage);
				Assert.True(h.State.UserOf(Device).LocalResults[1]);

				Game.Click("NextButton");
				Assert.Equal("Stage 2", Game.Find("StageTitle").GetComponent<UILabel>().text);
				Assert.Null(Game.Find("ResultLabel"));
				Game.Start();
				Game.Click("DefaultStageButton");
				Assert.Equal("2", Game.Find("StageButton 2").GetComponent<UILabel>().text);
			}
		}

		[Fact]
		public void ServerProgressAheadRaisesTheLocalOne() {
			using (var h = new Harness()) {
				// Server results true for stages 1 to 4 lift the local progress at start to 5, one
				// past the highest cleared.
				for (int i = 1; i <= 4; i++) h.State.UserOf(Device).LocalResults[i] = true;
				Game.Start();
				Assert.Equal(5, StageData.CurrentDafaultStage);
			}
		}

		[Fact]
		public void ASegmentNotInTheStageIsRefused() {
			using (new Harness()) {
				Open(1);
				// 1-0 to 1-2 is not a line of stage 1, so the path keeps only its start and
				// nothing is drawn.
				Trace("1-0", "1-2");
				Assert.Equal("path 1-0", Board("path"));
				Assert.Equal("drawn", Board("drawn"));
			}
		}

		[Fact]
		public void ASegmentOverAMiddlePointAddsThatPoint() {
			using (new Harness()) {
				Open(1);
				// A stage whose first line runs from 1,1 over 2,1 (a point of its last line) to 3,1.
				Game.Find("Stage").GetComponent<StageManager>().Set(StageBace.Mode.Play, StageData.Deserialize(1, "3_3_1_1_3_1_2_2_2_1"));
				Game.Frames(1);
				Vector2 from, to;
				Tracing.Position("0-0", out from);
				Tracing.Position("0-2", out to);
				// Began then Moved is a single drag from 0-0 straight to 0-2, using screen
				// positions from Tracing.Position.
				Tracing.Touch(TouchPhase.Began, from);
				Tracing.Touch(TouchPhase.Moved, to);
				Assert.Equal("path 0-0 0-1 0-2", Board("path"));
			}
		}

		[Fact]
		public void UndoBackToTheStartPointClearsThePath() {
			using (new Harness()) {
				Open(1);
				Trace("1-0", "0-1");
				// Undoing the only line goes back past the start point too, and undoing a lone
				// start point clears it the same way.
				Game.Click("UndoButton");
				Assert.Null(Board("path"));
				Assert.Null(Board("start"));

				Trace("2-1");
				Assert.Equal("start 2-1", Board("start"));
				Game.Click("UndoButton");
				Assert.Null(Board("path"));
				Assert.Null(Board("start"));
			}
		}

		[Fact]
		public void ClearingAStageBelowTheCurrentOneKeepsTheProgress() {
			using (new Harness()) {
				// At progress 3, clearing stage 1 neither lowers nor raises the progress.
				Open(1, 3);
				Trace(Solution(1));
				Assert.NotNull(Game.Find("ResultLabel"));
				Assert.Equal(3, StageData.CurrentDafaultStage);
			}
		}

		[Fact]
		public void TheLastStageHasNoNextAndTheStageIdIsCapped() {
			using (new Harness()) {
				// Stage 30 is button (30 - 1) % 20 + 1 = 10 on the second page. SelectStage then
				// caps id 31 to 30.
				Open(30, 30);
				Trace(Solution(30));
				Assert.NotNull(Game.Find("ResultLabel"));
				Assert.Null(Game.Find("NextButton"));
				Assert.Equal(30, StageData.CurrentDafaultStage);
				StageManager.SelectStage(StageManager.StageType.Default, 31);
				Assert.Equal(30, StageManager.StageId);
			}
		}

		[Fact]
		public void AUserStageTheServerDoesNotSendTakesTheLoadingOff() {
			using (new Harness()) {
				Game.Start();
				// No user stage 4 is added to the server in this test, so the request returns no
				// stage.
				StageManager.SelectStage(StageManager.StageType.User, 4);
				SceneManager.ChangeScene(SceneCache.None, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Stage);
				Game.Frames();
				// Shown again as a kept scene is, with no scene load to end the loading.
				var stage = Game.Find("Stage");
				stage.SetActive(false);
				stage.SetActive(true);
				Game.Frames();
				Assert.Null(Game.Find("LoadingIcon"));
			}
		}

		[Fact]
		public void ClearingAUserStageKeepsTheBuiltInProgress() {
			using (var h = new Harness()) {
				// The user stage is owned by another device and has id 4, the same number as the
				// progress set below, so the two can be told apart.
				h.State.Stages.Add(new ServerState.Stage { StageId = 4, OwnerDevice = "other", Problem = "3_3_1_1_2_1", Width = 3, Height = 3 });
				Game.Start();
				StageData.CurrentDafaultStage = 4;
				StageManager.SelectStage(StageManager.StageType.User, 4);
				SceneManager.ChangeScene(SceneCache.None, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Stage);
				Game.Frames();
				Trace("0-0", "0-1");
				// The clear is stored under user stage id 4, and the built-in progress stays 4.
				Assert.True(h.State.UserOf(Device).Results[4].Clear);
				Assert.Equal(4, StageData.CurrentDafaultStage);
			}
		}
	}
}
