/*
 * Decides, each time the scene is enabled, whether the player must register a name before the
 * stage list is shown. OnEnable clears the selected stage and disables the back-button transition.
 * If no user name is known, it loads the user status; the reply either opens the registration UI,
 * whose decision callback registers the user, or goes straight to the stage list. Showing the list
 * re-enables the back button and routes stage clicks into StageId.
 */
using UnityEngine;
using System;

public class ProduceManager : SceneBase
{
	#region Variable
	/// <summary>
	/// Selected stage id shared with other code: reset to 0 on enable, set to the clicked stage's
	/// id, or -1 when the click carries no stage.
	/// </summary>
	public static int StageId { get; private set; }
	
	[SerializeField]
	ProduceRegisterManager produceRegisterManager;

	[SerializeField]
	ProduceStageListManager produceStageListManager;

	[SerializeField]
	AndroidBackButtonSceneTransition androidBackButtonSceneTransition;

	public override Scene Scene {
		get{ return Scene.Produce; }
	}
	#endregion

	#region MonoBehaviour拡張
	
	void OnEnable()
	{
		StageId = 0;

		if(androidBackButtonSceneTransition != null) {
			if(androidBackButtonSceneTransition.enabled == true) {
				androidBackButtonSceneTransition.enabled = false;
			}
		}

		if(Service.UserStatus == null || string.IsNullOrEmpty(Service.UserStatus.user_name)) {
			Loading.On(false);

			Service.LoadUserStatus(LoadUserStatusSuccess);

			return;
		}
		ShowProduceUI();
	}

	
	#endregion

	#region Private
	void LoadUserStatusSuccess()
	{
		Loading.Off();

		// ユーザー情報に異常があった場合
		if(Service.UserStatus == null || string.IsNullOrEmpty(Service.UserStatus.user_name)) {
			// ユーザーネームを登録する
			if(produceRegisterManager != null) {
				produceRegisterManager.decision = Register;
				produceRegisterManager.Play ();
			}
		} 
		// ユーザー情報に異常がなければ
		else {
			// ステージ一覧を表示する
			ShowProduceUI();
		}
		return;
	}

	void Register(string userName, string iconName) {

		Loading.On(false);

		// The icon number is parsed from the sprite name after removing the user_icon_ prefix,
		// e.g. user_icon_3 gives 3; a remainder that is not a number makes int.Parse throw.
		Service.RegisterUserStatus(
			userName,
			int.Parse(iconName.Replace("user_icon_", string.Empty)),
			RegisterUserStatusSuccess
		);

		return;
	}

	void RegisterUserStatusSuccess(Cross.JsonOperation jo)
	{
		if(jo == null) {
			return;
		}

		Loading.Off();

		ShowProduceUI();

		return;
	}

	void ShowProduceUI()
	{
		produceStageListManager.Show ();
		produceStageListManager.onClick = SelectStage;
		
		if (this.androidBackButtonSceneTransition != null) {
			if(this.androidBackButtonSceneTransition.enabled == false) {
				this.androidBackButtonSceneTransition.enabled = true;
			}
		}
	}

	void SelectStage(Receiver.ProduceStage.Data stage)
	{
		if(stage == null) {
			StageId = -1;
			return;
		}

		StageId = stage.stageId;

		return;
	}
	#endregion
}
