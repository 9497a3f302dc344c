using UnityEngine;

namespace Cross
{
	/// <summary>
	/// A button that runs a Google Play Games action on click.
	/// </summary>
	public class GooglePlayGamesAction : MonoBehaviour
	{
		public enum Type
		{
			Login,
			Logout,
		}

		[SerializeField]
		protected Type type;

		protected virtual void OnClick()
		{
		}

		protected virtual void OnResult(bool result)
		{
		}
	}
}
