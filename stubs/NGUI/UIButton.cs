// Stand-in for NGUI 3's UIButton: runs its onClick delegates when its object gets OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}
