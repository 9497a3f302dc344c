using UnityEngine;

namespace Cross
{
	/// <summary>
	/// A button that posts a Facebook feed story on click.
	/// </summary>
	public class FacebookFeedButton : MonoBehaviour
	{
		[SerializeField]
		protected string linkName = string.Empty;
		[SerializeField]
		protected string linkDescription = string.Empty;

		protected virtual void OnClick()
		{
		}
	}
}
