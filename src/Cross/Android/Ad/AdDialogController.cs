/*
 * Configures an alert dialog from inspector fields and chooses whether to show it through the
 * AdMob dialog, the Exchanger dialog or the plain Cross.Android.AlertDialog. On the first
 * LateUpdate the component removes itself if its japanese flag does not match UserData.IsJapanese;
 * otherwise it fills in default button targets. Open takes the neutral button text from Status and
 * calls Show, which makes the final choice. The Positive, Neutral and Negative methods are the
 * defaults named as button callbacks, and subclasses override them.
 */
using System;

using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdDialogController : AdController
	{
		public enum Ad
		{
			None,
			AdMob,
			Exchanger
		}
		
		[SerializeField]
		protected bool japanese = false;
		
		[SerializeField]
		protected R.drawable icon;
		[SerializeField]
		protected string title;
		[SerializeField]
		protected string message;
		
		[SerializeField]
		protected string positiveText;
		[SerializeField]
		protected GameObject positiveGameObject = null;
		[SerializeField]
		protected string positiveMethod;
		[SerializeField]
		protected string positiveValue;
		
		[SerializeField]
		protected string neutralText;
		[SerializeField]
		protected GameObject neutralGameObject = null;
		[SerializeField]
		protected string neutralMethod;
		[SerializeField]
		protected string neutralValue;

		[SerializeField]
		protected string negativeText;
		[SerializeField]
		protected GameObject negativeGameObject = null;
		[SerializeField]
		protected string negativeMethod;
		[SerializeField]
		protected string negativeValue;

		/// <summary>
		/// Holds the last requested ad kind: 0 for None, 1 for AdMob, 2 for Exchanger.
		/// </summary>
		protected Ad ad = Ad.None;
		
		/// <summary>
		/// Ensures the language check and defaulting run only on the first LateUpdate.
		/// </summary>
		bool init = true;

		protected new void LateUpdate ()
		{
			if (init == true) {
				init = false;
				if (Skip == true) {
						return;
				}

				// A component meant for the other language group is disabled and destroyed before
				// it can show anything.
				if ((japanese == false && UserData.IsJapanese == true) ||
					(japanese == true && UserData.IsJapanese == false)) {
					enabled = false;
					Destroy (this);
					return;
				}
				Set ();
			}
			base.LateUpdate ();
		}

		protected void Set ()
		{
			if (Skip == true) {
				return;
			}
			// Any missing button target defaults to this GameObject with a method named after the
			// matching virtual handler below.
			if (positiveGameObject == null) {
				positiveGameObject = gameObject;
			}
			if (string.IsNullOrEmpty (positiveMethod) == true) {
				positiveMethod = "Positive";
			}
			if (neutralGameObject == null) {
				neutralGameObject = gameObject;
			}
			if (string.IsNullOrEmpty (neutralMethod) == true) {
				neutralMethod = "Neutral";
			}
			if (negativeGameObject == null) {
				negativeGameObject = gameObject;
			}
			if (string.IsNullOrEmpty (negativeMethod) == true) {
				negativeMethod = "Negative";
			}
		}

		/// <summary>
		/// Also runs Set when inspector values change, so the defaults appear before play.
		/// </summary>
		protected void OnValidate ()
		{
			if (Skip == true) {
				return;
			}
			Set ();
		}
		
		protected override void Create (int ad)
		{
			this.ad = (Ad)ad;
			Create (this.ad);
		}

		protected void Create (Ad ad)
		{
			// Each manager is called only when its instance exists. None and any other value do
			// nothing.
			switch (ad) {
				case Ad.AdMob:
					if (AdMobDialogManager.Exist) {
						AdMobDialogManager.Instance.Create ();
					}
					break;
				case Ad.Exchanger:
					if (ExchangerDialogManager.Exist) {
						ExchangerDialogManager.Instance.Create ();
					}
					break;
				default:
					break;
			}
		}

		protected override void Open (int ad)
		{
			this.ad = (Ad)ad;
			
			// Without a Status, Open shows nothing.
			if (Status == null) {
				return;
			}
			// Japanese users get string03 as the neutral text; others get string02.
			if (UserData.IsJapanese == true) {
				neutralText = Status.string03;
			} else {
				neutralText = Status.string02;
			}

			Show (this.ad);
		}
		
		public override void Close ()
		{
		}

		protected void Show (Ad ad)
		{
			// For non-Japanese users with a Status, a roll from 1 to 100 at or below state01 shows
			// AdMob, and any other roll shows the plain alert. With state01 = 30, AdMob appears
			// about 30% of the time. The ad argument is ignored on this path.
			if (UserData.IsJapanese == false && Status != null) {
				ad = (Ad)Status.id;
				int random = UnityEngine.Random.Range (1, 101);
				if (0 < random && random <= Status.state01) {
						ad = Ad.AdMob;
				} else {
					ShowAlertDialog ();
					return;
				}
			}
			// Japanese users, or any user without a Status, follow the requested kind, and unknown
			// kinds fall back to the plain alert.
			switch (ad) {
				case Ad.AdMob:
					ShowAdMob ();
					break;
				case Ad.Exchanger:
					ShowExchanger ();
					break;
				default:
					ShowAlertDialog ();
					break;
			}
		}

		void ShowAdMob ()
		{
			if (AdMobDialogManager.Exist == false) {
				return;
			}
			AdMobDialogManager.Instance.Create ();
			
			AdMobDialogManager.Instance.Show (
				(int)icon, title, message, 
				positiveText, positiveGameObject, positiveMethod, positiveValue,
				neutralText, neutralGameObject, neutralMethod, neutralValue,
				negativeText, negativeGameObject, negativeMethod, negativeValue);
		}
		
		void ShowExchanger ()
		{
			if (ExchangerDialogManager.Exist == false) {
				return;
			}
			ExchangerDialogManager.Instance.Create ();
			
			ExchangerDialogManager.Instance.Show ();
		}

		private void ShowAlertDialog ()
		{
			if (Cross.Android.AlertDialog.Exist == false) {
				return;
			}
			Cross.Android.AlertDialog.Show ((int)icon, title, message, 
				positiveText, positiveGameObject, positiveMethod, positiveValue,
				neutralText, neutralGameObject, neutralMethod, neutralValue,
				negativeText, negativeGameObject, negativeMethod, negativeValue, null);
		}

		/// <summary>
		/// Override this function if you want to use it.
		/// </summary>
		protected virtual void Positive (string value)
		{
		}

		/// <summary>
		/// Override this function if you want to use it.
		/// </summary>
		protected virtual void Neutral (string value)
		{
		}

		/// <summary>
		/// Override this function if you want to use it.
		/// </summary>
		protected virtual void Negative (string value)
		{
		}
	}
}
