/*
 * An icon toggle whose frame sprite is shown only while selected; a click forwards the icon to
 * ClickEvent, and SetId switches the sprite to "user_icon_" plus the id.
 */
using UnityEngine;
using Cross;

[RequireComponent(typeof(UIButton))]
public class UserStageCategoryFilterIcon : MonoBehaviour
{
	[SerializeField]
	private UISprite icon;
	[SerializeField]
	private UISprite frame;

	[SerializeField]
	private int id;
	[SerializeField]
	private bool select;
	
	public System.Action<UserStageCategoryFilterIcon> ClickEvent{private get;set;}
	
	public bool Select
	{
		get
		{
			return select;
		}
		
		private set
		{
			select = value;
			
			if(frame != null && frame.gameObject.activeSelf != select)
				frame.gameObject.SetActive(select);
		}
	}
	public int Id
	{
		get
		{
			return id;
		}
		
		private set
		{
			id = value;
		}
	}
	
	public void Set(bool select, System.Action<UserStageCategoryFilterIcon> clickEvent)
	{
		Select = select;
		
		// Removing before adding keeps repeated Set calls from registering the same handler twice.
		ClickEvent -= clickEvent;
		ClickEvent += clickEvent;
	}
	
	private void OnClick()
	{
		if(ClickEvent != null)
			ClickEvent(this);
	}
	
	public void On()
	{
		Select = true;
	}
	
	public void Off()
	{
		Select = false;
	}
	
	public void Switch()
	{
		Select = !Select;
	}
	
	public void SetId(int id)
	{
		if(icon == null)
		  return;
			
		Id = id;
		icon.spriteName = "user_icon_" + id;
		
		// Reassigning Select reruns its setter so the frame matches the current selection.
		Select = Select;
	}
}
