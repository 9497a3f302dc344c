/*
 * Scene-wide singleton that holds the registration panels and the name and icon picked in them.
 * Start hides every panel and Play shows only the first, while the other registration components
 * write userName and iconName as the player edits. Decision hands both values to the callback the
 * scene assigned and does nothing if none is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Produce register manager.
/// ProduceScene内で登録が必要な場合に表示UIのコントロールを行う
/// ・プロデュース名が登録されていない場合
/// </summary>
public class ProduceRegisterManager : Cross.Singleton<ProduceRegisterManager>
{
	#region Variable
	[SerializeField]
	List<GameObject> register;

	[HideInInspector]
	public string userName;

	[HideInInspector]
	public string iconName;
	
	public Action<string,string> decision;
	
	#endregion
	
	#region MonoBehaviour拡張
	void Start ()
	{
		if(register != null && register.Count > 0) {
			for(int i = 0, c = register.Count; i < c; i++) {
				if(register[i] == null) {
					continue;
				}
				
				if(register[i].activeSelf) {
					register[i].gameObject.SetActive(false);
				}
			}
		}
		
		return ;
	}
	#endregion
	
	#region Public
	
	public void Play()
	{
		if(register != null && register.Count > 0) {
			if(!register[0].gameObject.activeSelf) {
				register[0].gameObject.SetActive(true);
			}
		}
		
		return ;
	}
	
	public void Decision()
	{
		if(decision != null) {
			decision(userName, iconName);
		}
	}

	#endregion
}
