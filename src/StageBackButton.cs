using UnityEngine;

/// <summary>
/// StageBackButton
/// 戻るボタンの処理を管理する.
/// </summary>
public class StageBackButton : Cross.Android.AndroidButton
{
	/// <summary>
	/// 停止用画面
	/// </summary>
	[SerializeField]
	private SimpleDialog pause;

	/// <summary>
	/// 自身の起動時
	/// </summary>
	private void Awake()
	{
		// キー指定
		KeyCode = KeyCode.Escape;
	}

	/// <summary>
	/// ボタンの実行時
	/// </summary>
	protected override void Execute()
	{
		// Escape toggles the pause dialog, closing it when it is open and opening it otherwise.
		if (pause != null)
		{
			if (pause.Active)
				pause.Close();
			else	
				pause.Play();
		}
	}
}
