/*
 * Shows the next button only while the typed name is usable, rechecking on every LateUpdate and
 * copying the input into the manager's userName on each check.
 */
using UnityEngine;

public class ProduceRegisterName : MonoBehaviour
{
	#region Variable
	[SerializeField]
	UIInput input;

	[SerializeField]
	GameObject nextButton;

	string oldValue = string.Empty;
	
	#endregion
	
	#region MonoBehaviour拡張
	void Start()
	{
		JudgeName();
	}

	void LateUpdate()
	{
		JudgeName();
	}
	#endregion

	#region Private
	/// <summary>
	/// A name is rejected if it equals the placeholder, if last frame's value did, or if it is only
	/// ASCII or full-width spaces, e.g. two full-width spaces strip to empty. Because of the
	/// oldValue check, the button appears one frame after the placeholder text is left.
	/// </summary>
	void JudgeName()
	{
		// 入力欄が空白、または、入力テキストがデフォルトテキストと一致した場合は次へボタン非表示
		if(input == null || input.value == input.defaultText || oldValue == input.defaultText || string.IsNullOrEmpty(input.value.Replace(" ",string.Empty).Replace("　",string.Empty))) {
			if(this.nextButton.gameObject.activeSelf) {
				this.nextButton.gameObject.SetActive(false);
			}
			if(input != null) {
				oldValue = input.value;
				if(Cross.Singleton<ProduceRegisterManager>.Instance != null) {
					Cross.Singleton<ProduceRegisterManager>.Instance.userName = input.value;
				}
			}
			oldValue = input.value;
			return ;
		}
		// 次へボタンが存在しない場合は処理をしない
		if(this.nextButton == null) {
			oldValue = input.value;
			return;
		}
		if (!this.nextButton.gameObject.activeSelf) {
			this.nextButton.gameObject.SetActive(true);
		}

		oldValue = input.value;
		
		if(Cross.Singleton<ProduceRegisterManager>.Instance != null) {
			Cross.Singleton<ProduceRegisterManager>.Instance.userName = input.value;
		}

		return ;
	}
	#endregion
}
