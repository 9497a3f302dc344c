using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Dialog = com.obveza.utility.Dialog;

namespace Tests {
	public class ShareTests {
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
