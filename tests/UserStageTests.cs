/*
 * Exercises the user stage browser against the fake server. Publish feeds requests straight into
 * ServerState.Handle as another device would. The tests then open the list, switch tabs, page by
 * scrolling, filter, and search by creator name. They also play stages and check that clears,
 * ratings and favourites come back as marks on the rows. Rows are GameObjects named "Stage 0"
 * onward, and Names reads their creator labels in row order.
 */
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class UserStageTests {
		const string Rest = "/onedrawweb/rest/";

		/// <summary>Another device registers its name and icon and publishes stages, as its requests would.</summary>
		static void Publish(Harness h, string device, string name, int icon, params string[] problems) {
			// The user status goes in first so the stages that follow have a creator name and icon
			// to show. Each problem string is sent as its own stage request.
			h.State.Handle(Rest + "user/updateUserStatus", new Dictionary<string, string> { { "device_id", device }, { "user_name", name }, { "icon_id", icon.ToString() }, { "country_code", "jp" } });
			foreach (var problem in problems)
				h.State.Handle(Rest + "stage/updateUserStage", new Dictionary<string, string> { { "device_id", device }, { "stage_id", "-1" }, { "problem", problem }, { "difficulty", "1" }, { "delete_flg", "0" } });
		}

		static string Text(string name) {
			return Game.Find(name).GetComponent<UILabel>().text;
		}

		/// <summary>The creator names of the rows shown, in row order.</summary>
		static string[] Names() {
			// Looks up rows "Stage 0" to "Stage 19" and skips missing ones, so at most 20 names
			// come back.
			return Enumerable.Range(0, 20).Select(i => Game.Find("Stage " + i)).Where(r => r != null)
				.Select(r => r.GetComponentsInChildren<UILabel>().First(l => l.name == "Name").text).ToArray();
		}

		[Fact]
		public void BrowseSlidesToATabAndPagesOnScroll() {
			using (var h = new Harness()) {
				// Publishes 25 stages, more than the 20 rows the list shows at once.
				Publish(h, "other", "alice", 2, Enumerable.Repeat("3_3_1_1_2_1_3_1", 25).ToArray());
				Game.Start();
				Game.Click("UserStageButton");
				Assert.Equal("Rating", Text("CategoryTitle"));
				Assert.Equal(20, Names().Length);
				Assert.Equal("alice", Names()[0]);

				Game.Click("Item 4");
				Assert.Equal("Favorites", Text("CategoryTitle"));
				Assert.Null(Game.Find("Category 0"));
				// After the slide to tab 4, category 4 sits near x = 0 and category 0 is gone.
				Assert.InRange(Game.Find("Category 4").transform.position.x, -1f, 1f);
				Assert.Equal(20, Names().Length);

				// The end of the list asks for the next 20; the rows then show them as the list goes on.
				Commands.scroll(new[] { "StageList", "300" });
				Commands.scroll(new[] { "StageList", "600" });
				// The number labels of the 20 rows are read, and one of them must show 25, a stage
				// from the second batch.
				var numbers = Enumerable.Range(0, 20).Select(i => Text("Number#" + (i + 1))).ToList();
				Assert.Contains("25", numbers);
			}
		}

		[Fact]
		public void TheTabStripsClipFollowsItAsItSlides() {
			using (new Harness()) {
				Game.Start();
				Game.Click("UserStageButton");
				Game.Find("Item 4").SendMessage("OnClick");
				Game.Frames(3);
				var panel = Game.Find("TabPanel").GetComponent<UIPanel>();
				// Three frames into the slide, the clip offset must equal minus the panel's local
				// x, so the clipped area moves against the panel and stays in place.
				Assert.Equal(-panel.transform.localPosition.x, panel.clipOffset.x);
			}
		}

		/// <summary>The categories set again and the lists swapped for fresh ones, as a settled filter does.</summary>
		[Fact]
		public void RefreshingTheCategoriesKeepsOneSetOfTabsAndTheCurrentListShown() {
			using (new Harness()) {
				Game.Start();
				Game.Click("UserStageButton");
				var front = Game.Find("Front").GetComponent<UserStageFront>();
				// Sets the categories again from the private categoryList read through Build.Get,
				// then resets all lists. No duplicate "Item 0#2" tab may appear.
				front.Set(null, (List<Receiver.UserStageCategory.Data>)Build.Get(front, "categoryList"));
				Game.Find("UserStage").GetComponent<UserStageManager>().ResetCategoryAll();
				Game.Frames();
				Assert.Null(Game.Find("Item 0#2"));
				Assert.Equal("No stages", Text("EmptyLabel"));
			}
		}

		[Fact]
		public void AnEmptyCategoryShowsItsEmptyLabel() {
			using (new Harness()) {
				Game.Start();
				Game.Click("UserStageButton");
				Assert.Equal("No stages", Text("EmptyLabel"));
				Assert.Empty(Names());
			}
		}

		[Fact]
		public void FilterReloadsTheListWithTheServersFilter() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, "3_3_1_1_2_1");
				Publish(h, "bob-device", "bob", 5, "4_4_1_1_2_2");
				Game.Start();
				Game.Click("UserStageButton");
				Assert.Equal(2, Names().Length);

				Game.Click("FilterButton");
				// One WidthPlus click moves the width from Any to 3, and only alice's stage passes
				// the server's filter.
				Game.Click("WidthPlus");
				Assert.Equal("3", Text("WidthValue"));
				Game.Click("FilterOk");
				Assert.Equal(new[] { "alice" }, Names());

				// Reset brings back the first values; Cancel keeps the applied filter.
				Game.Click("FilterButton");
				Game.Click("FilterReset");
				Assert.Equal("Any", Text("WidthValue"));
				Game.Click("FilterCancel");
				Assert.Null(Game.Find("FilterWindow"));
				Game.Click("FilterButton");
				Assert.Equal("3", Text("WidthValue"));

				// Tried: only the stages this device has played.
				Game.Click("FilterButton");
				Game.Click("FilterReset");
				Game.Click("TriedPlus");
				Assert.Equal("Tried", Text("TriedValue"));
				Game.Click("FilterOk");
				// This device has played nothing, so the Tried filter empties the list.
				Assert.Equal("No stages", Text("EmptyLabel"));
			}
		}

		[Fact]
		public void TheLastCreatorIconStaysSelected() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, "3_3_1_1_2_1");
				Publish(h, "bob-device", "bob", 5, "4_4_1_1_2_2");
				Game.Start();
				Game.Click("UserStageButton");
				Game.Click("FilterButton");
				// Clicks every icon except 5 and then clicks 5 last. Only icon 5 shows its frame,
				// and the filter keeps bob, who registered icon 5.
				for (int i = 1; i <= Scenes.UserIcons; i++)
					if (i != 5) Game.Click("FilterIcon " + i);
				Game.Click("FilterIcon 5");
				Assert.NotNull(Game.Find("FilterIcon 5").transform.Find("IconFrame"));
				Assert.True(Game.Find("FilterIcon 5").transform.Find("IconFrame").gameObject.activeSelf);
				Assert.False(Game.Find("FilterIcon 2").transform.Find("IconFrame").gameObject.activeSelf);
				Game.Click("FilterOk");
				Assert.Equal(new[] { "bob" }, Names());
			}
		}

		[Fact]
		public void SearchFindsTheStagesOfACreatorName() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, "3_3_1_1_2_1", "3_3_1_1_1_2");
				Publish(h, "bob-device", "bob", 5, "4_4_1_1_2_2");
				Game.Start();
				Game.Click("UserStageButton");
				// Typing "ALI" opens the Search scene with both of alice's stages, so the
				// upper-case text still matches alice.
				Commands.type(new[] { "SearchInput", "ALI" });
				Assert.Equal(Scene.Search, SceneManager.CurrentScene);
				Assert.Equal("ALI", Text("SearchTitle"));
				Assert.Equal(new[] { "alice", "alice" }, Names());

				Game.Back();
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
				// Submitting the input with no text stays in the UserStage scene.
				Commands.type(new[] { "SearchInput" });
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
			}
		}

		[Fact]
		public void ACreatorNameSearchRunsTheCallersFinally() {
			using (new Harness()) {
				Game.Start();
				bool done = false;
				// Success and failure handlers are null, and the last callback must still run
				// within a frame.
				Service.LoadStageListFromUserName(2, 0, 20, "alice", null, null, j => done = true);
				Game.Frames();
				Assert.True(done);
			}
		}

		static UISprite Sprite(string name) {
			return Game.Find(name).GetComponent<UISprite>();
		}

		/// <summary>
		/// True only when the row has the named child and that child is active.
		/// </summary>
		static bool Shown(string row, string mark) {
			var t = Game.Find(row).transform.Find(mark);
			return t != null && t.gameObject.activeSelf;
		}

		[Fact]
		public void ClearRateAndFavouriteAStageThenSeeTheMarksInTheList() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, "3_3_1_1_2_1_3_1");
				Game.Start();
				Game.Click("UserStageButton");
				Assert.False(Shown("Stage 0", "Check"));
				Assert.False(Shown("Stage 0", "Favorite"));
				Game.Click("Stage 0");
				Assert.Equal(Scene.Stage, SceneManager.CurrentScene);
				Assert.Equal("alice", Text("StageTitle"));

				// Tracing the stage's path clears it, and the server records the clear under stage
				// id 1.
				Commands.trace(new[] { "0-0", "0-1", "0-2" });
				var result = h.State.UserOf("device-0001").Results[1];
				Assert.True(result.Clear);
				Assert.NotNull(Game.Find("UserResultLabel"));

				// Star 4 stores 4 stars and lights star 4, while star 5 stays off.
				Game.Click("Star 4");
				Assert.Equal(4, result.Star);
				Assert.Equal("rate_on", Sprite("Star 4").spriteName);
				Assert.Equal("rate_off", Sprite("Star 5").spriteName);

				Game.Click("ResultFavorite");
				Assert.True(result.Favorite);
				Assert.Equal("favorite_1", Sprite("ResultFavorite").spriteName);
				// The favourite sprite changes on both the result panel and the stage screen.
				Assert.Equal("favorite_1", Sprite("StageFavorite").spriteName);

				Game.Click("ResultListButton");
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
				Game.Back();
				Game.Click("UserStageButton");
				// The list is reopened from the title, and the row now shows the check, the
				// favourite, rate 4 and one play.
				Assert.True(Shown("Stage 0", "Check"));
				Assert.True(Shown("Stage 0", "Favorite"));
				Assert.Equal(4f, Game.Find("Stage 0").GetComponent<UserStageIndex>().Rate);
				Assert.Equal("Play : 1", Text("Play"));
			}
		}

		[Fact]
		public void OtherShowsTheCreatorsOtherStages() {
			using (var h = new Harness()) {
				Publish(h, "bob-device", "bob", 5, "3_3_1_1_2_2");
				// Alice has two stages. After one is played, Other lists only her other one.
				Publish(h, "other", "alice", 2, "3_3_1_2_2_2", "3_3_1_1_2_1");
				Game.Start();
				Game.Click("UserStageButton");
				Game.Click("Stage 0");
				Commands.trace(new[] { "0-0", "0-1" });
				Game.Click("ResultOtherButton");
				Assert.Equal(Scene.Search, SceneManager.CurrentScene);
				Assert.Equal("alice", Text("SearchTitle"));
				Assert.Equal(new[] { "alice" }, Names());

				Game.Click("Stage 0");
				// Leaving a stage opened from the search list through pause's stage select goes to
				// UserStage, not Search, and one Back then reaches the title.
				Assert.Equal("board 3x3: points 1-0 1-1", Game.Screen().Split('\n').First(l => l.Contains("board")).Trim());
				Game.Click("PauseButton");
				Game.Click("PauseStageSelectButton");
				Game.Frames();
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
				Game.Back();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
			}
		}

		[Fact]
		public void LeavingAStageUnsolvedCountsATryButNoClear() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, "3_3_1_1_2_1_3_1", "3_3_1_2_2_2");
				Game.Start();
				Game.Click("UserStageButton");
				Game.Click("Stage 1");
				Commands.trace(new[] { "0-0", "0-1" });
				// Back in a stage opens the pause dialog, and its stage select leaves with a try
				// recorded but no clear.
				Game.Back();
				Game.Click("PauseStageSelectButton");
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
				var result = h.State.UserOf("device-0001").Results[1];
				Assert.True(result.Try);
				Assert.False(result.Clear);

				Game.Click("FilterButton");
				Game.Click("TriedPlus");
				Game.Click("FilterOk");
				// The Tried filter now lists the played stage, without the clear mark.
				Assert.Single(Names());
				Assert.False(Shown("Stage 0", "Check"));
			}
		}
	}
}
