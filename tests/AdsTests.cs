using System;
using System.Linq;
using Cross.Android.Ad;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Player;
using UnityEngine;
using Xunit;
using Dialog = com.obveza.utility.Dialog;

namespace Tests {
	public class AdsTests {
		/// <summary>From the title, opens built-in stage 1 and traces its own path.</summary>
		internal static void ClearStage1() {
			Game.Click("DefaultStageButton");
			Game.Click("StageButton 1");
			var v = StageData.LoadDefaultStage(1);
			// Each vertex becomes a zero-based "row-col" point for trace, y before x: a vertex at
			// x 2, y 1 gives "0-1". Tracing them in index order draws the path the stage data
			// holds.
			Commands.trace(Enumerable.Range(0, v.VertexCount).Select(i => (v.Vertex(i).y - 1) + "-" + (v.Vertex(i).x - 1)).ToArray());
		}

		[Fact]
		public void AfterAClearTheInterstitialShowsAndTheNextResultStillOpens() {
			using (new Harness()) {
				Game.Start();
				ClearStage1();
				Assert.NotNull(Game.Find("ResultLabel"));
				Assert.Equal(3, Engine.Printed.Count(l => l == "[phone] NendIcon show"));
				Game.Click("NextButton");
				Assert.Contains("[phone] AdMobInterstitial show", Engine.Printed);
				Assert.Equal("Stage 2", Game.Find("StageTitle").GetComponent<UILabel>().text);
				var v = StageData.LoadDefaultStage(2);
				// The same tracing on stage 2 shows that Next, after the interstitial, opened a
				// stage that can still be cleared to a result.
				Commands.trace(Enumerable.Range(0, v.VertexCount).Select(i => (v.Vertex(i).y - 1) + "-" + (v.Vertex(i).x - 1)).ToArray());
				Assert.NotNull(Game.Find("ResultLabel"));
			}
		}

		[Fact]
		public void WithoutALoadedInterstitialTheStageGoesOnAtOnce() {
			// Without the server the harness points GAME_SERVER at loopback port 9, where it
			// starts nothing, so no interstitial gets loaded.
			using (new Harness(serverUp: false)) {
				Game.Start();
				ClearStage1();
				Assert.DoesNotContain(Engine.Printed, l => l.StartsWith("Exception"));
				Game.Click("NextButton");
				Assert.DoesNotContain(Engine.Printed, l => l.StartsWith("[phone] AdMobInterstitial"));
				Assert.Equal("Stage 2", Game.Find("StageTitle").GetComponent<UILabel>().text);
			}
		}

		[Fact]
		public void AStagesPageViewAndAStageButtonsEventReachAnalytics() {
			using (new Harness()) {
				Game.Start();
				Game.Click("DefaultStageButton");
				Game.Click("StageButton 1");
				Assert.Contains("[phone] analytics UA-TEST-1 event \"DefaultStageSelect\" \"Click\" \"DefaultStageSelect_1\" 1", Engine.Printed);
				Assert.Contains("[phone] analytics UA-TEST-1 page view \"DefaultStage\"", Engine.Printed);
			}
		}

		[Fact]
		public void BackKeyAtTheTitleShowsTheAdDialogAndItsQuitButtonQuits() {
			using (new Harness()) {
				Game.Start();
				Game.Back();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.Equal("Quit the game?", Dialog.Open.Message);
				// Answering the open dialog with its positive button takes the quit path.
				Commands.answer(new[] { "positive" });
				Assert.True(Engine.QuitRequested);
			}
		}

		[Fact]
		public void SavedTableServesAStartWithTheServerDown() {
			// The outer harness's start saves the table into its prefs file; the inner harness
			// reuses that file with the server down, as a second start on the same phone.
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
		public void AnAnswerThatIsNoTableKeepsTheSavedOne() {
			using (var up = new Harness()) {
				Game.Start();
				using (new Harness(serverUp: false, prefs: up.Prefs))
				using (var portal = WebApplication.Create()) {
					portal.Urls.Add("http://127.0.0.1:0");
					portal.MapPost("/{**path}", () => "<html>Sign in to this network</html>");
					portal.Start();
					Environment.SetEnvironmentVariable("GAME_SERVER", portal.Urls.First());
					Game.Start();
					Assert.Contains("[phone] MediationManager show", Engine.Printed);
				}
			}
		}

		[Fact]
		public void AnInterstitialCreatedWithCallbacksIsShownAsLoaded() {
			using (new Harness()) {
				Game.Start();
				new GameObject("Interstitials").AddComponent<InterstitialManager>();
				var adMob = new GameObject("AdMobInterstitialManager").AddComponent<AdMobInterstitialManager>();
				bool loaded = false;
				// Show comes before the load event; sending OnAdLoaded to the AdMob manager plays
				// that event, which must run the callback given to Create, and the single create
				// line shows Show made no second ad.
				InterstitialManager.Create(InterstitialManager.Ad.AdMob, () => loaded = true, null);
				InterstitialManager.Show(InterstitialManager.Ad.AdMob);
				adMob.SendMessage("OnAdLoaded");
				Assert.True(loaded);
				Assert.Single(Engine.Printed, l => l.StartsWith("[phone] AdMobInterstitial create"));
			}
		}

		[Fact]
		public void WithTheServerDownAndNoSavedTableNoBannerShows() {
			using (new Harness(serverUp: false)) {
				Game.Start();
				// With no table saved before and none fetched, not even one MediationManager call
				// is printed.
				Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("[phone] MediationManager"));
			}
		}
	}
}
