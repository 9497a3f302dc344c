using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Dialog = com.obveza.utility.Dialog;

namespace Tests {
	public class AdsTests {
		[Fact]
		public void BackKeyAtTheTitleShowsTheAdDialogAndItsQuitButtonQuits() {
			using (new Harness()) {
				Game.Start();
				Game.Back();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.Equal("Quit the game?", Dialog.Open.Message);
				Commands.answer(new[] { "positive" });
				Assert.True(Engine.QuitRequested);
			}
		}

		[Fact]
		public void SavedTableServesAStartWithTheServerDown() {
			using (var up = new Harness()) {
				Game.Start();
				using (new Harness(serverUp: false, prefs: up.Prefs)) {
					Game.Start();
					Assert.Contains("[phone] MediationManager show", Engine.Printed);
					Game.Back();
					Assert.Equal("Quit the game?", Dialog.Open.Message);
				}
			}
		}

		[Fact]
		public void WithTheServerDownAndNoSavedTableNoBannerShows() {
			using (new Harness(serverUp: false)) {
				Game.Start();
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[phone] MediationManager"));
			}
		}
	}
}
