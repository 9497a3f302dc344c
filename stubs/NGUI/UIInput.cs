// Stand-in for NGUI 3's UIInput: holds the typed value and runs onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	// The input being submitted while onSubmit runs.
	public static UIInput current;

	public UILabel label;
	public Color activeTextColor = Color.white;
	public Color caretColor = Color.white;
	public Color selectionColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	string mValue = "";
	string mDefaultText = "";

	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value ?? ""; ShowValue(); }
	}

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; ShowValue(); }
	}

	public void Submit()
	{
		UIInput previous = current;
		current = this;
		EventDelegate.Execute(onSubmit);
		current = previous;
	}

	// The label shows the value, or the default text while the value is empty.
	void ShowValue()
	{
		if (label != null) label.text = mValue.Length == 0 ? mDefaultText : mValue;
	}
}
