/*
 * Button that takes its label from jpText or usText according to Utility.Japanese and, while
 * playing, stays active only for Japanese. A click refreshes the label before the base click runs.
 */
using UnityEngine;
using Cross;
using Cross.Android;

[ExecuteInEditMode]
public class LineSendMessageButtonCustom : Cross.Android.LineSendMessageButton 
{

	public string jpText = string.Empty;

	public string usText = string.Empty;

	protected override void Set()
	{
		bool japanese = Utility.Japanese;
		if (japanese) {
			text = jpText;
		}
		else {
			text = usText;
		}
		// In edit mode only the label changes, so the object stays visible in the editor whatever
		// the language.
		if (Application.isPlaying && gameObject.activeSelf != japanese) {
			gameObject.SetActive(japanese);
		}
	}

	private void Result(string param)
	{
		LineService.SendMessage(Utility.DeviceId, type, null, null, null);
	}

	protected override void OnClick ()
	{
		Set();
		base.OnClick ();
	}
}
