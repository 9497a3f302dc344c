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
			switch (type) {
				case Type.Login:
					GooglePlayGamesManager.Login(OnResult);
					break;
				case Type.Logout:
					GooglePlayGamesManager.Logout(OnResult);
					break;
			}
		}

		protected virtual void OnResult(bool result)
		{
		}
	}
}
