using UnityEngine;

/// <summary>
/// SearchManager
/// シーンごとの動作を管理する.
/// </summary>
public class SearchManager : SceneBase
{
	/// <summary>
	/// ユーザーステージカテゴリー
	/// </summary>
	[SerializeField]
	private UserStageCategory userStageCategory;

	/// <summary>
	/// タイトルラベル
	/// </summary>
	[SerializeField]
	private UILabel titleLabel;

	/// <summary>
	/// シーン
	/// </summary>
	public override Scene Scene
	{
		get
		{
			return Scene.Search;
		}
	}

	/// <summary>
	/// 検索モード
	/// </summary>
	public enum SearchMode
	{
		None,
		Word,
		StageId,
	}

	/// <summary>
	/// 検索モード
	/// </summary>
	private static SearchMode Mode
	{
		get;
		set;
	}

	/// <summary>
	/// 検索ワード
	/// </summary>
	private static string SearchWord
	{
		get;
		set;
	}

	/// <summary>
	/// 検索ユーザーネーム
	/// </summary>
	private static string UserName
	{
		get;
		set;
	}

	/// <summary>
	/// 検索ステージID
	/// </summary>
	private static int StageId
	{
		get;
		set;
	}

	/// <summary>
	/// ワードで検索
	/// </summary>
	/// <param name="word">ワード</param>
	/// <param name="sceneCache">シーンキャッシュ</param>
	/// <param name="interval">シーン間で行う処理</param>
	/// <param name="finish">終了時に行う処理</param>
	/// <param name="out">シーン遷移前エフェクト</param>
	/// <param name="in">シーン遷移後エフェクト</param>
	/// <param name="scene">キャッシュに残すシーン</param>
	public static void ChangeSceneWord(string word, SceneCache sceneCache, System.Action interval, System.Action finish, SceneEffect @out, SceneEffect @in, params Scene[] scene)
	{
		// An empty or null word leaves the current scene as it is, and Mode and SearchWord keep
		// their earlier values.
		if (string.IsNullOrEmpty(word))
			return;

		// The search parameters live in static properties so they survive the scene change and
		// Play can read them on the new scene.
		SearchWord = word;
		Mode = SearchMode.Word;

		var list = new System.Collections.Generic.List<Scene>();
		// Search is appended last, so it is the scene that opens and the passed scenes stay in the
		// cache below it.
		list.AddRange(scene);
		list.Add(Scene.Search);

		SceneManager.ChangeScene(sceneCache, interval, finish, @out, @in, list.ToArray());
	}

	/// <summary>
	/// IDで検索
	/// </summary>
	/// <param name="stageId">ステージID</param>
	/// <param name="userName">ユーザーネーム</param>
	/// <param name="sceneCache">シーンキャッシュ</param>
	/// <param name="interval">シーン間で行う処理</param>
	/// <param name="finish">終了時に行う処理</param>
	/// <param name="out">シーン遷移前エフェクト</param>
	/// <param name="in">シーン遷移後エフェクト</param>
	/// <param name="scene">キャッシュに残すシーン</param>
	public static void ChangeSceneStageId(int stageId, string userName, SceneCache sceneCache, System.Action interval, System.Action finish, SceneEffect @out, SceneEffect @in, params Scene[] scene)
	{
		// Zero and negative ids are ignored, with no scene change.
		if (stageId <= 0)
			return;

		StageId = stageId;
		UserName = userName;
		Mode = SearchMode.StageId;

		var list = new System.Collections.Generic.List<Scene>();
		list.AddRange(scene);
		list.Add(Scene.Search);

		SceneManager.ChangeScene(sceneCache, interval, finish, @out, @in, list.ToArray());
	}

	/// <summary>
	/// シーンの再生時
	/// </summary>
	/// <param name="init">プレハブ読込み時に使用する初期化処理</param>
	public override void Play(System.Action init)
	{
		base.Play(init);

		// A category that is already loaded, for example when returning to a cached scene, is
		// treated as no search, so the scene backs out instead of reloading.
		if (userStageCategory == null || userStageCategory.IsLoaded)
		{
			// nullの場合は無効
			Mode = SearchMode.None;
		}

		switch (Mode)
		{
			// 戻る
			case SearchMode.None:
				SceneManager.BackScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn);
				break;

			// ワード検索
			case SearchMode.Word:
				// タイトルラベル
				if (titleLabel != null)
					titleLabel.text = SearchWord;

				userStageCategory.Play(
					// リストを取得
					(start, count, category, service) => Service.LoadStageListFromUserName((int)SearchCategory.New, start, count, SearchWord, service));
				break;

			// IDで検索
			case SearchMode.StageId:
				// タイトルラベル
				if (titleLabel != null)
					titleLabel.text = UserName;

				// The user name is cleared once it is shown, so a later search does not reuse it
				// as a title.
				UserName = string.Empty;

				userStageCategory.Play(
					// リストを取得
					(start, count, category, service) => Service.LoadPickUpStageList(StageId, start, count, service));
				break;
		}

		// Mode is reset after each use, so replaying the scene without a new ChangeScene call goes
		// back.
		Mode = SearchMode.None;
	}

	/// <summary>
	/// シーンの終了時
	/// </summary>
	/// <param name="finish">フェードアウト終了時に使用する終了時処理</param>
	public override void Finish(System.Action finish)
	{
		// The word is cleared on finish, but Mode has already been reset in Play.
		SearchWord = string.Empty;

		base.Finish(finish);
	}
}
