/*
 * Drives the AdController on the same object: when it is enabled, clicked or executed, it shows
 * the ad if it is already loaded and otherwise starts Play. When the component is enabled before
 * AdManager has loaded, the work waits on AdManager.StartExecute. Positive and Neutral are the
 * dialog button handlers; they quit the app or open the Status URL.
 */
using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdControllerAction : AndroidButton
	{
		[SerializeField]
		private AdController adController;

		[SerializeField]
		private bool show;

		[SerializeField]
		private bool onClick;

		[SerializeField]
		private bool onEnable;

		[SerializeField]
		private bool onDisable;

		[SerializeField]
		private bool dialogApplicationQuit;

		[SerializeField]
		private bool dialogOpenUrl;

		// One handler per component, so StartExecute holds it at most once and it can be removed.
		private System.Action<AdTable> action;

		private void OnValidate()
		{
			if (adController == null) {
				adController = this.gameObject.GetComponent<AdController>();
			}

			if (adController != null) {
				if
				(
					adController.adType == AdController.AdType.Bunner
					||
					adController.adType == AdController.AdType.Icon
					||
					adController.adType == AdController.AdType.Rectangle
				) {
					// Placed ad types are always played with show set, so Play shows them once
					// loading succeeds. Each validation sets this flag again.
					show = true;
				}
			}
		}

		private void OnEnable()
		{
			if (onEnable && adController != null) {
				action = action ?? ((AdTable adTable) => {
					if (adController != null) {
						if (adController.IsLoaded) {
							adController.Show();
						}
						else {
							adController.Play(show, null);
						}
					}
				});

				if (AdManager.IsLoaded) {
					action(null);
				}
				else {
					// Removing before adding keeps one subscription even if OnEnable runs again
					// before AdManager has loaded.
					AdManager.StartExecute -= action;
					AdManager.StartExecute += action;
				}
			}
		}

		private void OnClick()
		{
			if (onClick && adController != null) {
				if (adController.IsLoaded) {
					adController.Show();
				}
				else {
					adController.Play(show, null);
				}
			}
		}

		private void OnDisable()
		{
			// Unsubscribing here whatever onDisable is set to keeps a disabled component from
			// being run by StartExecute later.
			AdManager.StartExecute -= action;
			if (onDisable && adController != null) {
				adController.Close();
			}
		}

		protected void Positive(string value)
		{
			if (dialogApplicationQuit) {
				Application.Quit();
			}
		}

		protected void Neutral(string value)
		{
			// string01 is the same Status value the ObveZa interstitial uses as its URL.
			if (dialogOpenUrl && adController != null && adController.Status != null && !string.IsNullOrEmpty(adController.Status.string01)) {
				Application.OpenURL(adController.Status.string01);
			}
		}

		protected override void Execute()
		{
			if (adController == null) {
				return;
			}

			if (adController.IsLoaded) {
				adController.Show();
			}
			else if (adController.adType == AdController.AdType.Dialog) {
				// Dialogs always show after loading, whatever show is set to.
				adController.Play(true, null);
			}
			else {
				adController.Play(show, null);
			}
		}
	}
}
