using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Dialog = com.obveza.utility.Dialog;

namespace Tests {
	public class ShareTests {
		/// <summary>The server's reports on that path, waiting some frames for the request.</summary>
		static ServerState.Report[] Reports(Harness h, string path) {
			ServerState.Report[] found;
			for (int i = 0; ; i++) {
				lock (h.State.Lock) found = h.State.Reports.Where(r => r.Path.EndsWith(path)).ToArray();
				if (found.Length > 0 || i == 20) return found;
				Game.Frames(10);
			}
		}

		[Fact]
		public void ATweetWithTwitterInstalledReachesTheServer() {
			using (var h = new Harness()) {
				Environment.SetEnvironmentVariable("PHONE_APPS", "com.twitter.android");
				h.State.UserOf("device-0001").UserName = "Aki";
				Game.Start();
				AdsTests.ClearStage1();
				Game.Click("TweetButton");
				Assert.Contains("[phone] open twitter://post?message=Aki%20cleared%20a%20stage%20of%20One%20Stroke%21", Engine.Printed);
				var tweet = Assert.Single(Reports(h, "/twitter/tweet"));
				Assert.Equal("0", tweet.Form["type"]);
			}
		}

		[Fact]
		public void WithoutTwitterTheNotInstalledDialogShows() {
			using (var h = new Harness()) {
				Game.Start();
				AdsTests.ClearStage1();
				Game.Click("TweetButton");
				Assert.Equal("Twitter is not installed.", Dialog.Open.Title);
				Assert.DoesNotContain(Engine.Printed, l => l.StartsWith("[phone] open"));
			}
		}

		[Fact]
		public void TheLineButtonIsHiddenForAUsDevice() {
			using (new Harness()) {
				Game.Start();
				AdsTests.ClearStage1();
				Assert.NotNull(Game.Find("TweetButton"));
				Assert.Null(Game.Find("LineButton"));
			}
		}

		[Fact]
		public void OnAJapaneseDeviceTheLineMessageAndTheFacebookFeedReachTheServer() {
			using (var h = new Harness()) {
				Environment.SetEnvironmentVariable("PHONE_COUNTRY", "jp");
				Environment.SetEnvironmentVariable("PHONE_APPS", "jp.naver.line.android");
				Game.Start();
				AdsTests.ClearStage1();
				Game.Click("LineButton");
				Assert.Contains(Engine.Printed, l => l.StartsWith("[phone] open line://msg/text/"));
				Assert.Single(Reports(h, "/line/sendMessage"));
				Game.Click("FacebookButton");
				Assert.Contains(Engine.Printed, l => l.StartsWith("[phone] open https://www.facebook.com/dialog/feed?name="));
				Assert.Equal("device-0001", Assert.Single(Reports(h, "/facebook/feed")).Form["device_id"]);
			}
		}

		[Fact]
		public void RatePromptShowsOnTheSpanthStartAndYesOpensTheMarketForGood() {
			using (new Harness()) {
				for (int i = 1; i < Scenes.RateSpan; i++) {
					Game.Start();
					Assert.Null(Dialog.Open);
				}
				Game.Start();
				Assert.Equal("Request for review", Dialog.Open.Title);
				Commands.answer(new[] { "positive" });
				Assert.Contains("[url] market://details?id=com.example.onestroke", Engine.Printed);
				for (int i = 0; i <= Scenes.RateSpan; i++) {
					Game.Start();
					Assert.Null(Dialog.Open);
				}
			}
		}
	}
}
