/*
 * Shows the result dialog after a default stage is cleared. On opening it hides the next button
 * once the current id has reached the default stage count, and it disables the back button. It
 * also passes the signed-in user name, or null when there is no status, to the social manager. The
 * next action selects the following default stage and reloads the stage scene.
 */
using UnityEngine;

/// <summary>
/// StageDefaultStageResult
/// デフォルトステージのクリア時リザルトを管理する.
/// </summary>
public class StageDefaultStageResult : SimpleDialog
{
	/// <summary>
	/// 次ボタン
	/// </summary>
	[SerializeField]
	private GameObject nextButton;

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
	/// 再生
	/// </summary>
	public override void Play()
	{
		base.Play();

		// クリアがデフォルトステージの数を超えたら非表示
		if (StageData.DefaultStageCount <= StageManager.StageId)
		{
			if (nextButton != null && nextButton.gameObject.activeSelf)
				nextButton.gameObject.SetActive(false);
		}

		if (stageBackButton != null && stageBackButton.enabled)
			stageBackButton.enabled = false;

		if (social != null)
			social.ReplaceText(Service.UserStatus == null ? null : Service.UserStatus.user_name);
	}

	/// <summary>
	/// 次のデフォルトステージに進む
	/// </summary>
	public void NextDefaultStage()
	{
		Filter(true);

		// The StageId setter clamps default ids to the default stage count. With a count of 30,
		// clearing stage 30 asks for 31, which is stored as 30; the Play check above hides the
		// button for that case.
		StageManager.SelectStage(StageManager.StageType.Default, StageManager.StageId + 1);
		SceneManager.ChangeScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.Stage);
	}
}
