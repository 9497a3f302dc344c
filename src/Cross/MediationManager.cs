/*
 * Starts the ad controller once the ad system has loaded and lets other code restart or close it
 * through the singleton. Start keeps the object across scene loads and then either plays at once
 * or waits for the StartExecute event. On closes and then plays with showing on; Off only closes.
 */
using UnityEngine;

namespace Cross
{
	public class MediationManager : Singleton<MediationManager>
	{
		[SerializeField]
		private Android.Ad.AdController adController;

		[SerializeField]
		private bool show = false;

		private void Start()
		{
			DontDestroyOnLoad(gameObject);

			System.Action<AdTable> start = (AdTable adTable) => {
				if(adController != null) {
					adController.Play(show, null);
				}
			};

			if(Android.Ad.AdManager.IsLoaded) {
				start(null);
			} else {
				Android.Ad.AdManager.StartExecute -= start;
				Android.Ad.AdManager.StartExecute += start;
			}
		}

		public static void On()
		{
			if(MediationManager.Instance == null) {
				return;
			}

			if(Instance.adController != null) {
				Instance.adController.Close ();
				Instance.adController.Play (true, null);
			}
		}

		public static void Off()
		{
			if(MediationManager.Instance == null) {
				return;
			}

			if(Instance.adController != null) {
				Instance.adController.Close();
			}
		}
	}
}
