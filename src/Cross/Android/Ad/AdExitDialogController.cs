/*
 * Opens the ad dialog when Escape, which Unity reports for the Android back key, is released, and
 * blocks reopening until 30 frames pass or a button is pressed. The positive button quits the app,
 * the neutral button opens the URL in Status.string01, and the negative button only re-arms the
 * dialog.
 */
using System;

using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdExitDialogController : AdDialogController
	{
		public const int Span = 30;
		/// <summary>
		/// Counts Update frames since the last open. It stops counting at Span, at which point open
		/// is set again.
		/// </summary>
		int span = 0;
		bool open = true;

		void Update ()
		{
			if (span < Span) {
				span++;
				if (Span <= span) {
					open = true;
				}
			}

			// Opening clears open and resets span, so a second press within 30 frames is ignored.
			if (open == true && Input.GetKeyUp (KeyCode.Escape)) {
				open = false;
				span = 0;

				Show ();
			}
		}

		protected new void Show ()
		{
			Open ();
		}

		protected override void Positive (string value)
		{
			open = true;
			Application.Quit ();
		}


		protected override void Neutral (string value)
		{
			if (Status == null) {
				return;
			}
			open = true;
			Application.OpenURL (Status.string01);
		}
		

		protected override void Negative (string value)
		{
			open = true;
		}
	}
}
