using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// A button that sends a LINE message on click.
	/// </summary>
	[ExecuteInEditMode]
	public class LineSendMessageButton : MonoBehaviour
	{
		[SerializeField]
		protected int type;
		[SerializeField]
		protected string text = string.Empty;

		protected virtual void Set()
		{
		}

		protected virtual void OnClick()
		{
		}
	}
}
