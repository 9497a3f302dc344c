/*
 * Offers a Google Play Games sign-in dialog at most once per app run. The dialog appears only when
 * the player is not signed in and has not signed in or declined before. A PlayerPrefs key records
 * the outcome: 1 after a sign-in, -1 after Negative, and 0 while unknown. Positive runs a login
 * behind the loading screen and clears the screen in the login callback.
 */
using UnityEngine;

public class GooglePlayGamesLoginDialog : MonoBehaviour
{
	#region Serializeフィールド

	[SerializeField()]
	private Cross.Android.AlertDialog.Paramater googlePlayGameLoginDialogJp;
	[SerializeField()]
	private Cross.Android.AlertDialog.Paramater googlePlayGameLoginDialogUs;

	#endregion

	#region メソッド
    
    /// <summary>
    /// The field is static, so it survives scene loads: only the first instance started in a run
    /// can show the dialog, and every later instance destroys its own GameObject.
    /// </summary>
    static bool init = true;
    
    private void Start()
    {
        if(Cross.GooglePlayGamesManager.IsLoggedIn)
        {
            PlayerPrefs.SetInt("GooglePlayGamesInitialize.GooglePlayGameLoginKey", 1);
            PlayerPrefs.Save();
        }

    	if(init)
        {
            init = false;
    		// Any nonzero key, whether from an earlier sign-in or a decline, suppresses the
    		// dialog.
    		if(!Cross.GooglePlayGamesManager.IsLoggedIn && PlayerPrefs.GetInt("GooglePlayGamesInitialize.GooglePlayGameLoginKey", 0) == 0)
            {
                if(Utility.Japanese)
    			{
    				Cross.Android.AlertDialog.Show(googlePlayGameLoginDialogJp);
    			}else{
    				Cross.Android.AlertDialog.Show(googlePlayGameLoginDialogUs);
    			}			
    		}
    	}
    	else
        {
			Cross.GameObjectCustom.Destroy(gameObject);
    	}
    }

    #endregion

    #region イベント
	
	private void Positive(string value)
    {
    	Loading.On(false, false, null);
        
        Cross.GooglePlayGamesManager.Login((result) => {
			Cross.GooglePlayGamesInitialize.UpdateStatus();
			
			// The key is set to 1 whatever the login result, so the dialog is not offered again.
			PlayerPrefs.SetInt("GooglePlayGamesInitialize.GooglePlayGameLoginKey", 1);
			PlayerPrefs.Save();
            
            Loading.Off();
		});
	}

	private void Neutral(string value)
    {
	}

	private void Negative(string value)
    {	
        PlayerPrefs.SetInt("GooglePlayGamesInitialize.GooglePlayGameLoginKey", -1);
        PlayerPrefs.Save();
	}

	#endregion
}
