/*
 * Keeps the inherited Facebook feed link name and description in step with the device language. It
 * picks the Japanese or US strings on inspector edits, on enable, and again just before the base
 * button handles each click.
 */
using UnityEngine;

public class FacebookFeedButtonCustom : Cross.FacebookFeedButton {
	#region Serializeフィールド

	public string jpTitle = string.Empty;
	public string jpText = string.Empty;
	public string usTitle = string.Empty;
	public string usText = string.Empty;

	#endregion

	#region MonoBehaviour継承メソッド

	private void OnValidate()
	{
		Set();
	}

	private void OnEnable()
	{
		Set();
	}

	#endregion

	#region メソッド

	private void Set()
	{
		if(Utility.Japanese)
		{
			linkName = jpTitle;
			linkDescription = jpText;
		}
		else
		{
			linkName = usTitle;
			linkDescription = usText;
		}
	}


	#endregion

	#region イベント

	protected override void OnClick ()
	{
		Set();

		base.OnClick();
	}

	#endregion
}
