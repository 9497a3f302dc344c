/*
 * Covers reaching the title, the deferred-action queues in Utility, and SceneManager's scene
 * changes. These include the fade effects, the back key, and which scenes are kept hidden or
 * rebuilt.
 */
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
		public void AnActionRegisteredByALateOrEndOfFrameActionRunsOnTheNextPass() {
			using (new Harness()) {
				Game.Start();
				int late = 0, end = 0;
				// Each outer action registers an inner one while its queue is being run. After 3
				// frames each count is 1, so an action added during a pass runs on a later pass
				// and only once.
				Utility.WaitForLateUpdateRegister(() => Utility.WaitForLateUpdateRegister(() => late++));
				Utility.WaitForEndOfFrameRegister(() => Utility.WaitForEndOfFrameRegister(() => end++));
				Game.Frames(3);
				Assert.Equal(1, late);
				Assert.Equal(1, end);
			}
		}

		[Fact]
		public void ChangeToAnotherSceneAndBackRunsBothEffects() {
			using (new Harness()) {
				Game.Start();
				// Sends OnClick directly and steps only 5 engine frames to catch the change
				// mid-fade. Game.Frames then lets it finish, with the curtain back at alpha 0.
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

		[Fact]
		public void LeftSceneStaysCachedAndTheCurrentOneIsRebuilt() {
			using (new Harness()) {
				Game.Start();
				var title = Game.Find("Title");
				Game.Click("DefaultStageButton");
				Assert.False(title.activeSelf);
				var stages = Game.Find("DefaultStage");
				// With CurrentDelete, changing to the current scene destroys it and builds a new
				// one. The old reference compares equal to null through Unity's destroyed-object
				// check, while the earlier Title stays cached and Back returns that same object.
				SceneManager.ChangeScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.DefaultStage);
				Game.Frames();
				Assert.True(stages == null, "the scene changed to itself is rebuilt");
				Assert.NotNull(Game.Find("DefaultStage"));
				Game.Back();
				Assert.Same(title, Game.Find("Title"));
			}
		}
	}
}
