/*
 * One selectable icon: its click passes itself to the callback set by the group, and the group
 * then calls On or Off. On shows the selection frame and plays the color tween; both methods
 * return the icon's sprite name, or null when there is no icon.
 */
using UnityEngine;
using System;

public class ProduceRegisterIconButton : MonoBehaviour
{
	#region Variable

	[SerializeField]
	UISprite icon;
	
	[SerializeField]
	UISprite frame;
	
	[SerializeField]
	TweenColor tweenColor;
	
	public Action<ProduceRegisterIconButton> OnClickCallback {
		private get;
		set;
	}
	
	#endregion
	
	#region MonoBehaviour拡張
	
	void Start ()
	{
		if (frame.gameObject.activeSelf) {
			frame.gameObject.SetActive(false);
		}
	}
	
	#endregion
	
	#region Method
	
	public void OnClick()
	{
		if(OnClickCallback != null) {
			OnClickCallback(this);
		}
	}
	
	public string On()
	{
		if(frame != null && !frame.gameObject.activeSelf) {
			frame.gameObject.SetActive(true);
		}
		
		if(tweenColor != null) {
			tweenColor.PlayForward();
		}

		return icon == null ? null : icon.spriteName ;
	}
	
	public string Off()
	{
		if(frame != null && frame.gameObject.activeSelf) {
			frame.gameObject.SetActive(false);
		}

		return icon == null ? null : icon.spriteName;
	}
	
	#endregion
}
