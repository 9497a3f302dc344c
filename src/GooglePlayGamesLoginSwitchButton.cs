/*
 * Turns an inherited Google Play Games action into a login/logout toggle. On enable and after
 * every result, it sets the action type to the opposite of the current sign-in state. It then
 * paints the background and label from the matching Status.
 */
using UnityEngine;

public class GooglePlayGamesLoginSwitchButton : Cross.GooglePlayGamesAction
{
	[System.Serializable()]
	public class Status
	{
		public Color color;
		public string jpText = string.Empty;
		public string usText = string.Empty;
	}

	#region Serializeフィールド
	
	[SerializeField()]
	private UISprite background;
	
	[SerializeField()]
	private UILabel label;
	
	[SerializeField()]
	private Status login;
	[SerializeField()]
	private Status logout;

	#endregion

	#region MonoBehaviour継承メソッド

	private void OnEnable()
	{
		OnResult(true);
	}

	#endregion
	
	#region 実装

	protected override void OnResult(bool result)
	{
		base.OnResult(result);

		// A failed result counts as signed out even when the manager reports a login.
		var l_isLogin = (Cross.GooglePlayGamesManager.IsLoggedIn && result);
		
		// When signed in, the button shows the logout look and performs Logout; otherwise it shows
		// the login look and performs Login.
		var l_status = l_isLogin ? logout : login;

		type = l_isLogin ? Cross.GooglePlayGamesAction.Type.Logout : Cross.GooglePlayGamesAction.Type.Login;

		if(l_status == null)
		{
			return;
		}

		if(background != null)
		{
			background.color = l_status.color;
		}

		if(label != null)
		{
			if(Utility.Japanese)
			{
				label.text = l_status.jpText;
			}
			else
			{
				label.text = l_status.usText;
			}
		}
	}

	#endregion
}
