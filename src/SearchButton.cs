/*
 * Turns a text field into an invisible search trigger. Init runs on enable and on every inspector
 * change; it makes the input's text, caret and selection colors and the label fully transparent,
 * and pushes the label far back in depth. Submitting a non-empty value starts a word search
 * through SearchManager, using the configured scene cache and transition effects.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SearchButton : MonoBehaviour {

	#region Variable
	[SerializeField]
	SceneCache sceneCache;
	
	[SerializeField]
	SceneEffect @out;
	
	[SerializeField]
	SceneEffect @in;
	
	[SerializeField]
	UIInput input;
	
	[SerializeField]
	UILabel label;
	#endregion

	#region MonoBehaviour拡張
	void OnEnable () {
		this.Init();
	}
	
	void OnValidate()
	{
		this.Init();
	}
	#endregion
	
	#region Private
	void Init()
	{
		if (this.input == null) {
			this.input = this.gameObject.GetComponent<UIInput>();
		}
		if (this.input != null) {
			this.input.activeTextColor = new Color(0.0f,0.0f,0.0f,0.0f);
			this.input.caretColor      = new Color(0.0f,0.0f,0.0f,0.0f);
			this.input.selectionColor  = new Color(0.0f,0.0f,0.0f,0.0f);
		}
		if (this.label != null) {
			this.label.color = new Color(0.0f,0.0f,0.0f,0.0f);
			this.label.depth = -999;
		}
	}
	#endregion
	#region Event
	public void OnSubmit()
	{
		if (this.input == null || string.IsNullOrEmpty(this.input.value)) {
			return ;
		}
		SearchManager.ChangeSceneWord(this.input.value, sceneCache, null, null, @out, @in);
		return ;
	}
	#endregion
}
