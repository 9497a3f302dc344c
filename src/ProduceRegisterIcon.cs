/*
 * Makes a set of icon buttons act as a single choice. Start points every listed button's click at
 * OnClickCallback and hides the next button. A click turns the pressed button on and stores its
 * sprite name as the manager's iconName, turns the others off, then shows the next button, so the
 * player can only advance after picking an icon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProduceRegisterIcon : MonoBehaviour
{
	#region Variable
	
	[SerializeField]
	GameObject nextButton;
	
	[SerializeField]
	List<ProduceRegisterIconButton> buttonList;
	
	#endregion
	
	#region MonoBehaviour拡張
	
	void Start () {
		
		// Without buttons or a next button nothing is wired, so clicks do nothing.
		if(buttonList == null || buttonList.Count <= 0 || nextButton == null) {
			return ;
		}
		
		for(int i = 0, c = buttonList.Count; i < c; i++) {
			if(buttonList[i] == null) {
				continue;
			}
			buttonList[i].OnClickCallback = OnClickCallback;
		}

		if (nextButton.gameObject.activeSelf) {
			nextButton.gameObject.SetActive(false);
		}
	}
	
	#endregion
	
	#region Private
	
	void OnClickCallback(ProduceRegisterIconButton button)
	{
		if(button == null || buttonList == null || buttonList.Count <= 0 || nextButton == null) {
			return ;
		}
		for(int i = 0, c = buttonList.Count; i < c; i++) {
			if(buttonList[i] == null) {
				continue;
			}
			if(buttonList[i] == button) {
				string iconName = buttonList[i].On();
				
				if(Cross.Singleton<ProduceRegisterManager>.Instance) {
					Cross.Singleton<ProduceRegisterManager>.Instance.iconName = iconName;
				}
				continue;
			}
			buttonList[i].Off();
		}

		if (!nextButton.gameObject.activeSelf) {
			nextButton.gameObject.SetActive(true);
		}
		return ;
	}
	
	#endregion
}
