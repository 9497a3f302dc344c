/*
 * Reports this install once: unless the PlayerPrefs flag is set, Start posts the device id, the
 * package name and a fixed referrer of -1 to a remote endpoint.
 */
using UnityEngine;

public class RewardFirstThrow : MonoBehaviour
{
	public const string UserInsertInstallInfoKey = "RewardFirstThrow.UserInsertInstallInfoKey";

	void Start()
	{
		if (PlayerPrefs.GetInt(UserInsertInstallInfoKey, 0) > 0) {
			return;
		}
		Cross.JsonOperation jo = Cross.JsonManager.Create ("http://203.0.113.10:8080/SampleReward/rest/user/insert_install_info", Success, "device_id", Utility.DeviceId, "package_name", Cross.Android.UserData.PackageName, "referrer_string", "-1");
		jo.Start();
	}

	void Success(Cross.JsonOperation jo)
	{
		// The flag is set only on success, so a failed request is tried again on the next Start.
		PlayerPrefs.SetInt(UserInsertInstallInfoKey, 1);
		PlayerPrefs.Save();
	}
}
