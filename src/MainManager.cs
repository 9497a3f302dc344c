/*
 * Runs the app's startup once, on the first Update: it picks the label locale from the device
 * country, opens the title scene, logs the user in and loads the user status from the server.
 */
using UnityEngine;

using Cross;

public class MainManager : SingletonDontDestroy<MainManager>
{
	private static bool init = true;
	void Update () {
		if (!init) {
			return;
		}

		init = false;

		//	locale setup.
		string countryCode = Utility.CountryCode ?? string.Empty;
		// The code is upper-cased before lookup, so its case does not matter, and a code that
		// names no CountryCode member falls back to Default.
		NGUILabelLocalization.Country = !System.Enum.IsDefined(typeof(CountryCode), countryCode.ToUpper()) ? CountryCode.Default : (CountryCode)System.Enum.Parse(typeof(CountryCode), countryCode.ToUpper());

		SceneManager.ChangeScene (
			Scene.Title,
			SceneEffect.InitOut,
			SceneEffect.InitIn
		);
		
		Service.LoginUser ();
		Service.LoadUserStatus (
			(Receiver.UserStatus result) => {
				if (result == null) {
					return;
				}

				// Only raises the local stage and never lowers it: local 12 and server 20 give 20,
				// while server 8 leaves 12.
				if (StageData.CurrentDafaultStage < result.stage_current) {
					StageData.CurrentDafaultStage = result.stage_current;
				}
			}
		);
	}
}
