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
			h.State.Handle(Rest + "user/updateUserStatus", new Dictionary<string, string> { { "device_id", device }, { "user_name", name }, { "icon_id", icon.ToString() }, { "country_code", "jp" } });
			foreach (var problem in problems)
				h.State.Handle(Rest + "stage/updateUserStage", new Dictionary<string, string> { { "device_id", device }, { "stage_id", "-1" }, { "problem", problem }, { "difficulty", "1" }, { "delete_flg", "0" } });
		}

		static string Text(string name) {
			return Game.Find(name).GetComponent<UILabel>().text;
		}

		/// <summary>The creator names of the rows shown, in row order.</summary>
		static string[] Names() {
			return Enumerable.Range(0, 20).Select(i => Game.Find("Stage " + i)).Where(r => r != null)
				.Select(r => r.GetComponentsInChildren<UILabel>().First(l => l.name == "Name").text).ToArray();
		}

		[Fact]
		public void BrowseSlidesToATabAndPagesOnScroll() {
			using (var h = new Harness()) {
				Publish(h, "other", "alice", 2, Enumerable.Repeat("3_3_1_1_2_1_3_1", 25).ToArray());
				Game.Start();
				Game.Click("UserStageButton");
				Assert.Equal("Rating", Text("CategoryTitle"));
				Assert.Equal(20, Names().Length);
				Assert.Equal("alice", Names()[0]);

				Game.Click("Item 4");
				Assert.Equal("Favorites", Text("CategoryTitle"));
				Assert.Null(Game.Find("Category 0"));
				Assert.InRange(Game.Find("Category 4").transform.position.x, -1f, 1f);
				Assert.Equal(20, Names().Length);

				// The end of the list asks for the next 20; the rows then show them as the list goes on.
				Commands.scroll(new[] { "StageList", "300" });
				Commands.scroll(new[] { "StageList", "600" });
				var numbers = Enumerable.Range(0, 20).Select(i => Text("Number#" + (i + 1))).ToList();
				Assert.Contains("25", numbers);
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
				Commands.type(new[] { "SearchInput", "ALI" });
				Assert.Equal(Scene.Search, SceneManager.CurrentScene);
				Assert.Equal("ALI", Text("SearchTitle"));
				Assert.Equal(new[] { "alice", "alice" }, Names());

				Game.Back();
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
				Commands.type(new[] { "SearchInput" });
				Assert.Equal(Scene.UserStage, SceneManager.CurrentScene);
			}
		}
	}
}
