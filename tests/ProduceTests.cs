using System.Collections.Generic;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>Making stages: register a creator, My stages, the editor and its draft, publish, view and switch.</summary>
	public class ProduceTests {
		const string Device = "device-0001";

		/// <summary>
		/// Null when no object has that name, so a null assert means the label is not shown.
		/// </summary>
		static string Text(string name) {
			var go = Game.Find(name);
			return go == null ? null : go.GetComponent<UILabel>().text;
		}

		static void Type(string input, string text) {
			Commands.type(new[] { input, text });
		}

		/// <summary>A stage of this device, published on the server stand-in.</summary>
		static void Publish(Harness h, string problem, bool @private = false) {
			// delete_flg 1 publishes the stage hidden; its status then reads Hidden, the same flag
			// the public switch sets.
			h.State.Handle("/onedrawweb/rest/stage/updateUserStage", new Dictionary<string, string> {
				{ "device_id", Device }, { "stage_id", "-1" }, { "problem", problem }, { "delete_flg", @private ? "1" : "0" } });
		}

		[Fact]
		public void NewUserRegistersANameAndIconAndSeesAnEmptyList() {
			using (var h = new Harness()) {
				Game.Start();
				Game.Click("ProduceButton");
				Type("NameInput", "Bob");
				Game.Click("NameNextButton");
				Assert.Null(Game.Find("IconNextButton"));
				Game.Click("IconButton3");
				Game.Click("IconNextButton");
				Assert.Equal("Bob", Text("DecisionName"));
				Game.Click("DecisionButton");

				var user = h.State.Users[Device];
				Assert.Equal("Bob", user.UserName);
				Assert.Equal(3, user.IconId);
				Assert.Equal("Name : Bob", Text("UserNameLabel"));
				Assert.Equal("bg_tutorial_en", Game.Find("TutorialSprite").GetComponent<UISprite>().spriteName);
				Assert.Null(Game.Find("RegisterDecisionPanel"));
			}
		}

		[Fact]
		public void ABlankSpaceOnlyOrUntouchedNameKeepsNextHidden() {
			using (new Harness()) {
				Game.Start();
				Game.Click("ProduceButton");
				Assert.Null(Game.Find("NameNextButton"));
				// An empty name, one of spaces only (one of them a full-width ideographic space)
				// and an unchanged "Name" all keep Next hidden; one real letter shows it.
				foreach (var name in new[] { "", "  　 ", "Name" }) {
					Type("NameInput", name);
					Assert.Null(Game.Find("NameNextButton"));
				}
				Type("NameInput", "A");
				Assert.NotNull(Game.Find("NameNextButton"));
			}
		}

		[Fact]
		public void MyStagesListsEachStageWithItsFigures() {
			using (var h = new Harness()) {
				h.State.UserOf(Device).UserName = "Ann";
				Publish(h, "3_3_1_1_2_1_2_2_1_1");
				// The second stage is hidden and has no plays, giving Hidden and Play : 0.
				Publish(h, "4_5_1_1_4_5", true);
				// A second device rates stage 1 with 4 stars and marks it a favorite, which gives
				// x1 and the 4-star rating on screen.
				h.State.UserOf("device-0002").Results[1] = new ServerState.Result { Star = 4, Favorite = true };
				Game.Start();
				Game.Click("ProduceButton");

				Assert.Equal("No.1", Text("No#1"));
				Assert.Equal("Stage : 3x3", Text("Grid#1"));
				Assert.Equal("Public", Text("Status#1"));
				Assert.Equal("x1", Text("Favorites#1"));
				Assert.Contains("rating No.1: 4 stars", Game.Screen());
				Assert.Equal("Stage : 4x5", Text("Grid#2"));
				Assert.Equal("Hidden", Text("Status#2"));
				Assert.Equal("Play : 0", Text("Plays#2"));
				// With stages listed the tutorial sprite is white, unlike bg_tutorial_en on the
				// empty list.
				Assert.Equal("white", Game.Find("TutorialSprite").GetComponent<UISprite>().spriteName);
				Assert.Null(Game.Find("StageIndex#3"));
			}
		}

		/// <summary>A registered user in the stage editor; with no draft the grid picker is open.</summary>
		static StageCreateManager OpenEditor(Harness h) {
			h.State.UserOf(Device).UserName = "Ann";
			Game.Start();
			Game.Click("ProduceButton");
			Game.Click("CreateButton");
			return Object.FindObjectOfType<StageCreateManager>();
		}

		static void Trace(params string[] points) { Commands.trace(points); }

		static string Path(StageBace stage) {
			// Reads the private stagePointList; a missing list gives "", the same as an empty one.
			// Points print y before x, in Trace's row-col form.
			var path = (List<StagePoint>)Build.Get(stage, "stagePointList");
			return path == null ? "" : string.Join(" ", path.ConvertAll(p => p.Point.y + "-" + p.Point.x));
		}

		[Fact]
		public void EditorDrawsOnTheChosenGridWithUndoAndReset() {
			using (var h = new Harness()) {
				var editor = OpenEditor(h);
				Assert.Equal("3", Text("ColLabel"));
				Game.Click("ColPlusButton");
				Game.Click("GridDecideButton");
				Assert.Null(Game.Find("GridPanel"));
				// ColPlus takes the columns from 3 to 4, so the map's Size is (4, 3), with x as
				// columns.
				Assert.Equal(new Cross.Point(4, 3), ((StagePointMap)Build.Get(editor, "stagePointMap")).Size);

				// Tracing from 0-0 to 0-2 fills in 0-1, giving four points and three lines.
				Trace("0-0", "0-2", "1-2");
				Assert.Equal("0-0 0-1 0-2 1-2", Path(editor));
				Assert.Equal(3, editor.CreateLineCount);
				// Undo drops only the last point, 1-2.
				Game.Click("UndoButton");
				Assert.Equal("0-0 0-1 0-2", Path(editor));
				Game.Click("ResetButton");
				Assert.Equal(0, editor.CreateLineCount);
				Assert.Equal("", Path(editor));
			}
		}

		[Fact]
		public void ASavedDraftComesBackPointForPointUntilDeleted() {
			using (var h = new Harness()) {
				var editor = OpenEditor(h);
				Game.Click("GridDecideButton");
				Trace("0-0", "0-2", "1-1", "2-1");
				string drawn = Path(editor);
				Game.Click("SaveButton");
				Game.Click("SavedOkButton");
				string saved = PlayerPrefs.GetString(StageCreateManager.SaveKey);
				// The points 0-0, 0-1, 0-2, 1-1, 2-1 as 1-based x_y pairs after the 3_3 grid: 1_1,
				// 2_1, 3_1, 2_2, 2_3.
				Assert.Equal("3_3_1_1_2_1_3_1_2_2_2_3", saved);

				Game.Click("BackButton");
				Game.Click("CreateButton");
				editor = Object.FindObjectOfType<StageCreateManager>();
				Assert.Null(Game.Find("GridPanel"));
				Assert.Equal(drawn, Path(editor));
				// Serializing the reloaded stage gives the same string, so the draft round-trips.
				Assert.Equal(saved, StageData.Serialize((Stage)Build.Get(editor, "stage")));

				Trace("2-1", "2-2");
				Game.Click("SaveButton");
				// A draft is saved already, so saving asks to overwrite.
				Game.Click("OverwriteYesButton");
				// Adding 2-2 appends x 3, y 3, as "_3_3".
				Assert.Equal(saved + "_3_3", PlayerPrefs.GetString(StageCreateManager.SaveKey));
				Game.Click("SavedOkButton");
				Game.Click("DeleteButton");
				Game.Click("DeleteYesButton");
				// GetString also gives "" for a missing key, so this holds whether the draft key
				// is removed or emptied.
				Assert.Equal("", PlayerPrefs.GetString(StageCreateManager.SaveKey));
				Game.Click("BackButton");
				Game.Click("CreateButton");
				// With no draft, the editor opens on the grid picker again.
				Assert.NotNull(Game.Find("GridDecideButton"));
			}
		}

		[Fact]
		public void ADialogWithNoCloseTweenClosesAtOnce() {
			using (var h = new Harness()) {
				OpenEditor(h);
				Game.Click("GridDecideButton");
				Trace("0-0", "0-2", "1-1", "2-1");
				Game.Click("SaveButton");
				// Empties the save dialog's private close tween list, so its close has nothing to
				// wait for.
				var saved = Game.Find("SavedDialog").GetComponent<SimpleDialog2>();
				((List<UITweener>)Build.Get(saved, "close")).Clear();
				Game.Click("SavedOkButton");
				Assert.Null(Game.Find("SavedDialog"));
			}
		}

		[Fact]
		public void FewerThanThreeLinesShowsNotEnoughAndSendsNothing() {
			using (var h = new Harness()) {
				OpenEditor(h);
				Game.Click("GridDecideButton");
				// Three points are two lines, one short of the needed three.
				Trace("0-0", "0-1", "1-1");
				Game.Click("PublishButton");
				Assert.Equal("A stage needs at least 3 lines.", Text("NotEnoughLabel"));
				Game.Click("NotEnoughOkButton");
				Assert.Null(Game.Find("PublishDialogs"));
				Assert.Empty(h.State.Stages);
			}
		}

		[Fact]
		public void PublishSendsTheStageClearsTheDraftAndListsItInMyStages() {
			using (var h = new Harness()) {
				OpenEditor(h);
				Game.Click("GridDecideButton");
				Trace("0-0", "0-1", "1-1", "1-0");
				Game.Click("SaveButton");
				Game.Click("SavedOkButton");
				Game.Click("PublishButton");
				Game.Click("PublishYesButton");
				// 0-0, 0-1, 1-1, 1-0 as 1-based x_y pairs: 1_1, 2_1, 2_2, 1_2.
				Assert.Equal("3_3_1_1_2_1_2_2_1_2", h.State.Stages[0].Problem);
				Game.Click("PublishedOkButton");

				Assert.Equal(Scene.Produce, SceneManager.CurrentScene);
				Assert.Equal("", PlayerPrefs.GetString(StageCreateManager.SaveKey));
				Assert.Equal("Stage : 3x3", Text("Grid#1"));
				Assert.Equal("Public", Text("Status#1"));
			}
		}

		[Fact]
		public void ViewingAStageDrawsNothingAndTheSwitchMakesItPrivate() {
			using (var h = new Harness()) {
				h.State.UserOf(Device).UserName = "Ann";
				Publish(h, "3_3_1_1_2_1_2_2");
				Game.Start();
				Game.Click("ProduceButton");
				Game.Click("StageIndex#1");
				Assert.Equal(Scene.StageView, SceneManager.CurrentScene);
				var view = Object.FindObjectOfType<StageViewManager>();
				// A trace in the viewer adds no point to its path.
				Trace("0-0", "0-1");
				Assert.Equal("", Path(view));
				Assert.Contains("switch: on", Game.Screen());

				Game.Click("PublicSwitch");
				Assert.Equal(1, h.State.Stages[0].DeleteFlg);
				Assert.Contains("switch: off", Game.Screen());
				// Queried as another device, the list's serialized answer holds no stageId, so the
				// now hidden stage is not offered to others.
				var others = h.State.Handle("/onedrawweb/rest/stage/loadStageList",
					new Dictionary<string, string> { { "device_id", "device-0002" }, { "category_id", "2" } });
				Assert.DoesNotContain("stageId", System.Text.Json.JsonSerializer.Serialize(others));

				Game.Click("BackButton");
				Assert.Equal("Hidden", Text("Status#1"));
			}
		}

		[Fact]
		public void TheSwitchFollowsTheServersAnswer() {
			using (var h = new Harness()) {
				h.State.UserOf(Device).UserName = "Ann";
				Publish(h, "3_3_1_1_2_1_2_2", true);
				Game.Start();
				Game.Click("ProduceButton");
				Game.Click("StageIndex#1");
				Assert.Contains("switch: off", Game.Screen());
				// With the stage now owned by another device, the click leaves the switch off, so
				// it shows the server's answer rather than flipping by itself.
				h.State.Stages[0].OwnerDevice = "device-0002";
				Game.Click("PublicSwitch");
				Assert.Contains("switch: off", Game.Screen());
			}
		}
	}
}
