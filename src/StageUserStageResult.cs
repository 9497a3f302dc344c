using UnityEngine;

/// <summary>
/// StageUserStageResult
/// ユーザーステージのクリア時リザルトを管理する.
/// </summary>
public class StageUserStageResult : SimpleDialog
{
	/// <summary>
	/// レート管理クラス
	/// </summary>
	[SerializeField]
	private RateManager rate;

	/// <summary>
	/// 戻るボタン
	/// </summary>
	[SerializeField]
	private StageBackButton stageBackButton;

	/// <summary>
	/// ソーシャル
	/// </summary>
	[SerializeField]
	private SocialManager social;

	/// <summary>
	/// ユーザーステージデータ
	/// </summary>
	private Stage stage;

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="stage">ユーザーステージデータ</param>
	public void Play(Stage stage)
	{
		// The dialog is played even for a null stage; then only the stage-specific setup is
		// skipped.
		base.Play();

		if (stage == null)
			return;

		this.stage = stage;

		// 有効化
		if (!gameObject.activeSelf)
			gameObject.SetActive(true);

		// レート情報
		if (rate != null)
			rate.Set(stage.Index, stage.MyRate);

		// The back key is turned off while the result is shown, so Escape does not open the pause
		// dialog over it.
		if (stageBackButton != null && stageBackButton.enabled)
			stageBackButton.enabled = false;

		if (social != null)
			social.ReplaceText(stage.UserName);
	}

	/// <summary>
	/// 自分のユーザーステージを開く
	/// </summary>
	public void UserStage()
	{
		Filter(true);

		SceneManager.BackScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn);
	}

	/// <summary>
	/// ほかのユーザーステージを開く
	/// </summary>
	public void Other()
	{
		if (stage == null)
			return;

		Filter(true);

		// AllDelete clears the cache, and the listed scenes become the back stack under Search:
		// Title, then UserStage.
		SearchManager.ChangeSceneStageId(stage.Index, stage.UserName, SceneCache.AllDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Title, Scene.UserStage);
	}
}
