/*
 * Maps the Android back key (Escape in Unity) to a return to the previous scene, using the
 * configured history cache mode and the out and in scene effects.
 */
using UnityEngine;

public class AndroidBackButtonSceneTransition : Cross.Android.AndroidButton {
	#region Serializeフィールド

	[SerializeField]
	private SceneEffect @out;
	[SerializeField]
	private SceneEffect @in;

	[SerializeField]
	private SceneCache cache = SceneCache.CurrentHistoryDelete;

	#endregion

	#region MonoBehaviour継承メソッド

	private void Awake()
	{
		KeyCode = KeyCode.Escape;
	}

	protected override void Execute()
	{
		SceneManager.BackScene(cache, null, null, @out, @in);
	}

	#endregion
}
