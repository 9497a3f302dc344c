/*
 * Builds the row of category tabs: Set clones the template item for each category, wires each
 * clone's clicks to the caller's handler and to OnClick, lays the clones out left to right and
 * puts the bar under the first. OnClick retitles and moves the bar to the clicked tab. Move
 * scrolls the tab panel to follow a parent that pages through categories.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class UserStageFront : MonoBehaviour 
{
	[SerializeField]
	private UserStageCategoryItem item;
	[SerializeField]
	private UISprite background;
	[SerializeField]
	private UIPanel itemPanel;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UserStageCategoryItemBar bar;
	
	[SerializeField]
	private List<UserStageCategoryItem> itemList;
	
	private List<Receiver.UserStageCategory.Data> categoryList;
	
	public void Set(System.Action<Receiver.UserStageCategory.Data> onClick, List<Receiver.UserStageCategory.Data> categoryList)
	{
		if(item == null || background == null || categoryList == null || categoryList.Count <= 0)
			return;
		
		this.categoryList = categoryList;
		
		if(itemList != null)
		{
			// Previous clones are destroyed before rebuilding, so repeated Set calls don't stack
			// tabs.
			for(int i = itemList.Count - 1; i >= 0; --i)
			{
				if(itemList[i] != null)
					Destroy(itemList[i].gameObject);
				
				itemList.RemoveAt(i);
			}
		}
			
		itemList = new List<UserStageCategoryItem>();
		
		float width = 0f;
		
		if(!item.gameObject.activeSelf)
			item.gameObject.SetActive(true);
		
		for(int i = 0, max = categoryList.Count; i < max; ++i)
		{
			// A null category gets no tab, but the index i still numbers the object names.
			if(categoryList[i] == null)
				continue;
			
			UserStageCategoryItem clone = item.gameObject.Clone().GetComponent<UserStageCategoryItem>();
			
			if(i == 0)
			{
				if(titleLabel != null)
					titleLabel.text = categoryList[i].name;
			}
			
			clone.Set(categoryList[i]);
			clone.gameObject.name = "Item " + i;
			clone.onClick = null;
			clone.onClick += onClick;
			clone.onClick += OnClick;
			
			itemList.Add(clone);
			
			width += clone.Size.x;
		}
		
		if(bar != null && itemList != null && itemList.Count > 0)
		{
			bar.Set(itemList[0]);
		}
		
		item.gameObject.SetActive(false);
		
		float start = 0f;
		
		// Tabs start at the background's left edge; the first tab is centered there and each next
		// one follows edge to edge. E.g. scale 600 and widths 80 and 120 place centers at -300 and
		// -200.
		start = background.transform.localScale.x * -0.5f;
			
		float first = start;
		
		for(int i = 0, max = itemList.Count; i < max; ++i)
		{
			if(itemList[i] == null)
				continue;
			
			float sizeX = itemList[i].Size.x * 0.5f;
			
			if(start != first)
			{
				start += sizeX;
			}
			
			itemList[i].transform.SetLocalPositionX(start);
			
			start += sizeX;
		}
	}
	
	public void Move(GameObject parent, List<UserStageCategory> categoryList)
	{
		// Move needs at least two categories and exactly one tab per category.
		if(itemPanel == null || parent == null || categoryList == null || categoryList.Count <= 1 || itemList == null || itemList.Count != categoryList.Count)
			return;
			
		UserStageCategory category = categoryList[0];
			
		// The parent's offset divided by one page width gives a page index and fraction; e.g. x
		// -750 with 500-wide pages gives index 1 and fraction 0.5, and tabs 80 and 120 wide give
		// an offset of 40 + 120 × 1.0 = 160.
		float value = -parent.transform.localPosition.x / category.Size.x;
				
		int index = (int)value;
				
		if(index < 0)
			index = 0;
		else if(itemList.Count <= index)
			index = itemList.Count - 1;
		
		value -= index;
		
		UserStageCategoryItem item = itemList[index];
		float width = 0f;
		
		for(int i = 0; i < index; ++i)
		{
			if(i == 0)
			{
				width += itemList[i].Size.x * 0.5f;
			}
			else
			{
				width += itemList[i].Size.x;
			}
		}
		
		if(index == 0)
		{
			width += item.Size.x * value;
		}
		else
		{
			width += item.Size.x * (value + 0.5f);
		}
		
		// Removing SpringPanel stops a running spring scroll from moving the panel away from the
		// position set below.
		Destroy(itemPanel.GetComponent<SpringPanel>());
		
		itemPanel.clipOffset = new Vector2(width, itemPanel.clipOffset.y);
		itemPanel.transform.SetLocalPositionX(-width);
	}
	
	private UserStageCategoryItem SearchItemFromCategory(UserStageCategory category)
	{
		if(category == null || categoryList == null || categoryList.Count <= 0)
			return null;
		
		for(int i = 0, max = itemList.Count; i < max; ++i)
		{
			if(itemList[i] == null || !itemList[i].CompareCategoryData(category))
				continue;
			
			return itemList[i];
		}
		
		return null;
	}
	
	private void OnClick(Receiver.UserStageCategory.Data category)
	{
		if(category == null)
			return;
		
		if(titleLabel != null)
			titleLabel.text = category.name;
		
		if(itemList != null && itemList.Count > 0)
		{
			for(int i = 0, max = itemList.Count; i < max; ++i)
			{
				if(itemList[i] == null || itemList[i].Id != category.id)
					continue;
				
				if(bar != null)
					bar.Set(itemList[i]);
				
				break;
			}
		}
	}
}
