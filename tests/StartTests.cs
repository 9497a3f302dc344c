using Player;
using UnityEngine;
using Xunit;

namespace Tests {
	public class StartTests {
		[Fact]
		public void StartReachesTheTitle() {
			using (new Harness()) {
				Game.Start();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.NotNull(Game.Find("DefaultStageButton"));
			}
		}

		[Fact]
		public void ChangeToAnotherSceneAndBackRunsBothEffects() {
			using (new Harness()) {
				Game.Start();
				Game.Find("DefaultStageButton").SendMessage("OnClick");
				Engine.Frames(5);
				Assert.True(GameObject.Find("Curtain").GetComponent<UISprite>().alpha > 0, "the fade out covers the screen");
				Game.Frames();
				Assert.Equal(Scene.DefaultStage, SceneManager.CurrentScene);
				Assert.Null(Game.Find("DefaultStageButton"));
				Assert.Equal(0f, GameObject.Find("Curtain").GetComponent<UISprite>().alpha);
				Game.Click("BackButton");
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.NotNull(Game.Find("DefaultStageButton"));
			}
		}

		[Fact]
		public void BackKeyReturnsToTheTitle() {
			using (new Harness()) {
				Game.Start();
				Game.Click("DefaultStageButton");
				Game.Back();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.NotNull(Game.Find("UserStageButton"));
			}
		}
	}
}
