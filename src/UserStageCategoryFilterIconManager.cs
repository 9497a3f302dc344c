/*
 * Drives a group of icon toggles: Set selects icons whose id is in the given list and wires their
 * clicks to OnClickIcon, and SelectList returns the ids currently selected. A click switches the
 * icon unless that would leave none selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserStageCategoryFilterIconManager : MonoBehaviour 
{
	[SerializeField]
	private List<UserStageCategoryFilterIcon> iconList;
	
	public void Set(params int[] id)
	{
		// With a null or empty id list nothing changes, not even the click wiring.
		if(iconList != null && iconList.Count > 0 && id != null && id.Length > 0)
		{
			for(int i = 0, max = iconList.Count; i < max; ++i)
			{
				if(iconList[i] == null)
					continue;
				
				bool select = false;
				
				for(int j = 0, max2 = id.Length; j < max2; ++j)
				{
					if(id[j] == iconList[i].Id)
					{
						select = true;
						break;
					}
				}
				
				iconList[i].Set(select, OnClickIcon);
			}
		}
	}
	
	private void OnClickIcon(UserStageCategoryFilterIcon icon)
	{
		if(icon == null || iconList == null || iconList.Count <= 0)
			return;
		
		int onCount = 0;
		
		for(int i = 0, max = iconList.Count; i < max; ++i)
		{
			if(iconList[i] == null)
				continue;
			
			if(iconList[i].Select)
			{
				onCount++;
			}
		}
		
		// Check returns true only when more than one icon is on, and turns the first icon on when
		// none is. E.g. two on, click one: it turns off; one on, click it: it stays on.
		if(!Check () && icon.Select)
			return;
		
		icon.Switch();
	}
	
	public void AllIcon()
	{
		if(iconList == null || iconList.Count <= 0)
			return;
		
		for(int i = 0, max = iconList.Count; i < max; ++i)
		{
			if(iconList[i] == null)
				continue;
			
			iconList[i].On();
		}
	}
		
	public List<int> SelectList()
	{
		// Null when there are no icons; otherwise a list, empty if none is selected.
		if(iconList == null || iconList.Count <= 0)
			return null;
		
		List<int> temp = new List<int>();
		
		for(int i = 0, max = iconList.Count; i < max; ++i)
		{
			if(iconList[i] == null || !iconList[i].Select)
				continue;

			temp.Add(iconList[i].Id);
		}
		
		return temp;
	}
	
	private bool Check()
	{
		if(iconList == null || iconList.Count <= 0)
			return false;
		
		int onCount = 0;
		
		for(int i = 0, max = iconList.Count; i < max; ++i)
		{
			if(iconList[i] == null)
				continue;
			
			if(iconList[i].Select)
			{
				onCount++;
			}
		}
		
		if(onCount <= 0)
		{
			for(int i = 0, max = iconList.Count; i < max; ++i)
			{
				if(iconList[i] == null)
					continue;
				
				iconList[i].On();
				break;
			}
		}
		
		return onCount > 1;
	}
}
