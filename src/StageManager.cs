/*
 * Drives one play of a stage. The static Type and StageId are set by SelectStage before the scene
 * is loaded. Each enable then builds the stage: a default stage is built at once from its id,
 * while a user stage is fetched and built in a callback. When the stage is cleared, Finish marks
 * it, advances saved progress, opens the matching result dialog and sends the result once. The
 * public Finish shows a prepared ad before closing, but only after a clear. Favorite flips the
 * static Stage's flag, sends it and restyles the favorite sprites.
 */
using UnityEngine;

/// <summary>
/// StageManager
/// StageSceneの動作を管理する.
/// </summary>
public class StageManager : StageBace
{
	/// <summary>
	/// 広告制御
	/// </summary>
	[SerializeField]
	private Cross.Android.Ad.AdController adController;

	/// <summary>
	/// ステージフィルター
	/// </summary>
	[SerializeField]
	private GameObject stageFilter;

	/// <summary>
	/// 停止用画面
	/// </summary>
	[SerializeField]
	private SimpleDialog pause;

	/// <summary>
	/// デフォルトステージクリア時リザルト
	/// </summary>
	[SerializeField]
	private StageDefaultStageResult defaultStageResult;

	/// <summary>
	/// ユーザーステージクリア時リザルト
	/// </summary>
	[SerializeField]
	private StageUserStageResult userStageResult;

	/// <summary>
	/// タイトルラベル
	/// </summary>
	[SerializeField]
	private UILabel titleLabel;

	/// <summary>
	/// ユーザーステージお気に入りスプライト
	/// </summary>
	[SerializeField]
	private UISprite stagefavoriteSprite;

	/// <summary>
	/// リザルトお気に入りスプライト
	/// </summary>
	[SerializeField]
	private UISprite resultfavoriteSprite;

	/// <summary>
	/// リザルトお気に入り背景スプライト
	/// </summary>
	[SerializeField]
	private UISprite resultfavoriteBackgroundSprite;

	/// <summary>
	/// クリア済みフラグ
	/// </summary>
	private bool clear;

	/// <summary>
	/// 送信済みフラグ
	/// </summary>
	private bool send;

	/// <summary>
	/// 送信時ステージID
	/// </summary>
	private int sendStageId;

	/// <summary>
	/// 広告準備フラグ
	/// </summary>
	private bool prepareAd;

	/// <summary>
	/// ステージID
	/// </summary>
	private static int stageId = 0;

	/// <summary>
	/// シーン
	/// </summary>
	public override Scene Scene
	{
		get
		{
			return Scene.Stage;
		}
	}

	/// <summary>
	/// ステージ
	/// </summary>
	public static Stage Stage
	{
		get;
		set;
	}

	/// <summary>
	/// タイトル
	/// </summary>
	public string StageTitle
	{
		set
		{
			if (titleLabel == null)
				return;

			titleLabel.text = value;
		}
	}

	/// <summary>
	/// ステージの種類
	/// </summary>
	public enum StageType
	{
		Default,
		User,
	}

	/// <summary>
	/// ステージの種類
	/// </summary>
	private static StageType Type
	{
		get;
		set;
	}

	/// <summary>
	/// ステージを選択
	/// </summary>
	/// <param name="type">ステージの種類</param>
	/// <param name="id">ステージID</param>
	public static void SelectStage(StageType type, int id)
	{
		Type = type;
		// Type must be assigned before StageId, because the StageId setter clamps by Type; in the
		// other order the id would be checked against the previous type.
		StageId = id;
	}

	/// <summary>
	/// ステージID
	/// </summary>
	public static int StageId
	{
		get
		{
			return stageId;
		}

		private set
		{
			switch (Type)
			{
				case StageType.Default:
					// Only default ids above the count are clamped: with 30 default stages, 31 is
					// stored as 30. Values at or below the count, zero included, are stored
					// unchanged.
					if (StageData.DefaultStageCount < value)
						stageId = StageData.DefaultStageCount;
					else
						stageId = value;

					break;

				case StageType.User:
					stageId = value;
					break;
			}
		}
	}

	/// <summary>
	/// プレハブ有効時
	/// </summary>
	private void OnEnable()
	{
		// Set runs on every enable, so reactivating this object rebuilds the stage from the
		// current static Type and StageId.
		Set();
	}

	/// <summary>
	/// セットアップ
	/// </summary>
	private void Set()
	{
		if (stageFilter != null && stageFilter.activeSelf)
			stageFilter.SetActive(false);

		switch (Type)
		{
			case StageType.Default:
				Cross.Android.Analytics.AnalyticsManager.TrackPageView("DefaultStage");

				// The default stage is built synchronously from the id, so the title and sprites
				// can be set right away.
				Set(StageBace.Mode.Play, StageId);
				StageTitle = "Stage " + StageId;

				// ユーザーステージのお気に入りを非表示
				if (stagefavoriteSprite != null && stagefavoriteSprite.gameObject.activeSelf)
					stagefavoriteSprite.gameObject.SetActive(false);

				// リザルトのお気に入りを非表示
				if (resultfavoriteSprite != null && resultfavoriteSprite.gameObject.activeSelf)
					resultfavoriteSprite.gameObject.SetActive(false);

				// リザルトのお気に入り背景を非表示
				if (resultfavoriteBackgroundSprite != null && resultfavoriteBackgroundSprite.gameObject.activeSelf)
					resultfavoriteBackgroundSprite.gameObject.SetActive(false);

				// テーマの更新
				Global.UpdateTheme();
				break;

			case StageType.User:
				Cross.Android.Analytics.AnalyticsManager.TrackPageView("UserStage");

				// ローディングON
				Loading.On(false, false, null);

				// The user stage is set up only in the callback. On an empty or failed response
				// the loading is taken off and no stage is set up.
				Service.LoadStageInfomation(StageId,
					(result) =>
					{
						if (result == null
							|| result.stageInfo == null
							|| string.IsNullOrEmpty(result.stageInfo.problem))
						{
							Loading.Off();
							return;
						}

						var data = result.stageInfo;
						var stage = StageData.Deserialize(StageId, true, data.Favorite, data.Clear, data.Try, data.evaluation, data.myEvaluation, data.userName, data.problem);
						if (stage == null)
						{
							Loading.Off();
							return;
						}

						Stage = stage;
						// Stage is kept statically before setup so that Favorite, UpdateFavorite
						// and the user result dialog all work on this loaded instance.
						Set(StageBace.Mode.Play, Stage);
						StageTitle = data.userName;

						// お気に入り更新
						UpdateFavorite();

						// テーマの更新
						Global.UpdateTheme();

						// ユーザーステージのお気に入りを再表示
						if (stagefavoriteSprite != null && !stagefavoriteSprite.gameObject.activeSelf)
							stagefavoriteSprite.gameObject.SetActive(true);

						// リザルトのお気に入りを再表示
						if (resultfavoriteSprite != null && !resultfavoriteSprite.gameObject.activeSelf)
							resultfavoriteSprite.gameObject.SetActive(true);

						// リザルトのお気に入り背景を再表示
						if (resultfavoriteBackgroundSprite != null && !resultfavoriteBackgroundSprite.gameObject.activeSelf)
							resultfavoriteBackgroundSprite.gameObject.SetActive(true);

						// ローディングOFF
						Loading.Off();
					});
				break;
		}

		// The id is captured at setup time, before a user stage's request returns. SendData
		// therefore reports the stage that was played even if the static id changes before the
		// send.
		sendStageId = StageId;

		// 広告表示の準備
		PrepareAd();
	}

	/// <summary>
	/// ポーズ
	/// </summary>
	public override void Pause()
	{
		if (pause == null)
			return;

		pause.Play();
	}

	/// <summary>
	/// リザルト
	/// </summary>
	/// <returns>リザルトに行けるかどうか</returns>
	protected override bool Finish()
	{
		// clear is set first so SendData reports a clear and the public Finish takes the ad path.
		clear = true;

		// Saved progress moves on only when the cleared stage is the current frontier. Clearing
		// stage 5 while the current stage is 5 makes it 6; replaying stage 3 leaves it at 5.
		if (Type == StageType.Default && StageData.CurrentDafaultStage == StageId)
			StageData.CurrentDafaultStage++;

		if (stageFilter != null && !stageFilter.activeSelf)
			stageFilter.SetActive(true);

		switch (Type)
		{
			case StageType.Default:
				if (defaultStageResult != null)
					defaultStageResult.Play();
				break;

			case StageType.User:
				if (userStageResult != null)
					userStageResult.Play(Stage);
				break;
		}

		SendData();

		// Returning true lets the caller go on to the result.
		return true;
	}

	/// <summary>
	/// ステージ選択
	/// </summary>
	public void StageSelect()
	{
		switch (Type)
		{
			case StageType.Default:
				SceneManager.ChangeScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.DefaultStage);
				break;

			case StageType.User:
				SceneManager.BackScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn);
				break;
		}
	}

	/// <summary>
	/// プレハブ無効時
	/// </summary>
	private void OnDisable()
	{
		// Leaving without a clear still sends, with clear false. If Finish already sent, the send
		// flag stops a second report.
		SendData();
	}

	/// <summary>
	/// データ送信
	/// </summary>
	private void SendData()
	{
		// 再生を遅延して呼ばれることがあるので送信済みの対策をする
		if (send)
			return;

		// When IsPlay is false nothing is sent and send stays false, so a later call can still
		// report.
		if (IsPlay)
		{
			switch (Type)
			{
				case StageType.User:
					// The clear flag goes to the server either way. The leaderboard and
					// achievement steps below run only on a successful reply to a clear.
					Service.UpdateStageClear(sendStageId, clear, (result) =>
						{
							if (result == null
								|| result.mode != Cross.JsonOperation.Mode.Success
								|| !clear)
							{
								return;
							}

							var data = result.GetJson<Receiver.UserStatus>();
							if (data == null)
								return;

							if (Cross.GooglePlayGamesManager.IsLoggedIn)
							{
								// The leaderboard score is stage_extra_total plus stage_current:
								// 40 and 12 post 52. A sum of zero is not posted.
								if (0 < (data.stage_extra_total + data.stage_current))
									Cross.GooglePlayGamesManager.PostScore(GooglePlayGamesLeaderboardId.UserStageClear, data.stage_extra_total + data.stage_current);

								// Both thresholds are checked on every reply, so a total of 100 or
								// more unlocks the 50 and 100 achievements together.
								if (50 <= data.stage_extra_total)
									Cross.GooglePlayGamesManager.UnlockAchievement(GooglePlayGamesAchievementId.UserStageClear50);

								if (100 <= data.stage_extra_total)
									Cross.GooglePlayGamesManager.UnlockAchievement(GooglePlayGamesAchievementId.UserStageClear100);
							}
						});
					break;

				case StageType.Default:
					Service.UpdateLocalStageResult(sendStageId, clear, (result) =>
						{
							if (result == null
								|| result.mode != Cross.JsonOperation.Mode.Success
								|| !clear)
							{
								return;
							}

							var data = result.GetJson<Receiver.UserStatus>();
							if (data == null)
								return;

							if (Cross.GooglePlayGamesManager.IsLoggedIn)
							{
								// Default stages count only stage_current toward these
								// achievements.
								if (50 <= data.stage_current)
									Cross.GooglePlayGamesManager.UnlockAchievement(GooglePlayGamesAchievementId.LocalStageClear50);

								if (100 <= data.stage_current)
									Cross.GooglePlayGamesManager.UnlockAchievement(GooglePlayGamesAchievementId.LocalStageClear100);
							}
						});
					break;
			}

			// The flag is set once the requests are started, not when they answer, so a slow reply
			// cannot lead to a second send.
			send = true;
		}
	}

	/// <summary>
	/// 広告表示の準備
	/// </summary>
	private void PrepareAd()
	{
		// Cleared before the request, so only the answer to this setup's request can allow showing
		// an ad.
		prepareAd = false;

		if (adController != null)
		{
			adController.Play(false,
				(result) =>
				{
					prepareAd = result;
				});
		}
	}

	/// <summary>
	/// 広告の表示
	/// </summary>
	/// <param name="finish">広告終了後の処理</param>
	private void ShowAd(System.Action finish)
	{
		if (prepareAd)
		{
			// Reset before showing so that a second call cannot show the same prepared ad.
			prepareAd = false;

			Loading.On(true, false, null);

			// Closing the scene is put off until the ad ends; the loading overlay covers the
			// screen in the meantime.
			adController.Show(
				() =>
				{
					Loading.Off();

					// 広告終了後の処理
					base.Finish(finish);
				});
		}
		else
		{
			base.Finish(finish);
		}
	}

	/// <summary>
	/// シーンの終了時
	/// </summary>
	/// <param name="finish">フェードアウト終了時に使用する終了時処理</param>
	public override void Finish(System.Action finish)
	{
		// クリアしていない時はそのまま
		if (!clear)
		{
			// Without a clear no ad is shown and the scene closes directly.
			base.Finish(finish);
			return;
		}

		ShowAd(finish);
	}

	/// <summary>
	/// お気に入り
	/// </summary>
	public void Favorite()
	{
		// Default stages never set Stage here, so the favorite toggle does nothing for them unless
		// an earlier user stage is still held.
		if (Stage == null)
			return;

		// フラグを逆にする
		Stage.SwitchFavorite();

		// お気に入り状態の送信
		Service.UpdateFavorite(Stage.Index, Stage.Favorite);

		UpdateFavorite();
	}

	/// <summary>
	/// お気に入りの更新
	/// </summary>
	private void UpdateFavorite()
	{
		// Reads the static Stage, so it is only called after a Stage has been assigned.
		UpdateFavorite(Stage.Favorite);
	}

	/// <summary>
	/// お気に入りの更新
	/// </summary>
	/// <param name="favorite">お気に入り</param>
	private void UpdateFavorite(bool favorite)
	{
		// ユーザーステージのお気に入りスプライトの変更
		if (stagefavoriteSprite != null)
			stagefavoriteSprite.spriteName = "favorite_" + (favorite ? 1 : 2);

		// リザルトのお気に入りスプライトの変更
		if (resultfavoriteSprite != null)
			resultfavoriteSprite.spriteName = "favorite_" + (favorite ? 1 : 3);

		// リザルトのお気に入り背景の色
		if (resultfavoriteBackgroundSprite != null)
			resultfavoriteBackgroundSprite.color = favorite ? new Color(0.5333f, 0.8627f, 0.3912f) : new Color(0.6235f, 0.6235f, 0.6235f);
	}

	/// <summary>
	/// ツイート
	/// </summary>
	private void Tweet()
	{
	}
}
