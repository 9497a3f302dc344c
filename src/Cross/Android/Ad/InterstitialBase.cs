/*
 * Holds the five event callbacks of an interstitial ad and sends the create and show calls to the
 * Java object. Create stores the loaded and failed callbacks, and subclasses then send "create"
 * with one underscore-joined parameter string. Show stores the remaining three callbacks and sends
 * "show". Each On* handler calls its stored callback once and clears it, so a registration fires
 * at most once, and a repeat event with no new registration does nothing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Cross.Android.Ad
{
	public abstract class InterstitialBase<T> : AndroidBase<T> where T : InterstitialBase<T>
	{
		private Action AdLoadedEvent {
			get;
			set;
		}

		private Action AdFailedToLoadEvent {
			get;
			set;
		}
		
		private Action AdLeftApplicationEvent {
			get;
			set;
		}
		
		private Action AdOpenedEvent {
			get;
			set;
		}
		
		private Action AdClosedEvent {
			get;
			set;
		}

		/// <summary>
		/// The callbacks are stored even when Skip is set, although the later create call then
		/// sends nothing.
		/// </summary>
		public virtual void Create (Action adLoadedEvent, Action adFailedToLoadEvent)
		{
			AdLoadedEvent = adLoadedEvent;
			AdFailedToLoadEvent = adFailedToLoadEvent;
		}

		protected void Create (params object[] @params)
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			List<object> androidValues = new List<object> ();
			
			string @params_concat = string.Empty;
			if (@params != null && @params.Length > 0) {
				for (int i = 0, i_max = @params.Length; i < i_max; i++) {
					if (@params [i] == null) {
						@params_concat += i == 0 ? string.Empty : "_";
						continue;
					}
					if (i == 0) {
						@params_concat += @params [i].ToString ();
					} else {
						@params_concat += "_" + @params [i].ToString ();
					}
				}
			}
			androidValues.Add (@params_concat);
			
			try {
				Call ("create", androidValues.ToArray ());
			} catch {
			}
		}

		public virtual void Show (Action adLeftApplicationEvent, Action adOpenedEvent, Action adClosedEvent)
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			// Callbacks are stored only after the guards pass. When Show is skipped they are
			// dropped and will never fire.
			AdLeftApplicationEvent = adLeftApplicationEvent;
			AdOpenedEvent = adOpenedEvent;
			AdClosedEvent = adClosedEvent;

			try {
				Call ("show");
			} catch {
			}
		}

		protected virtual void OnAdClosed ()
		{
			// Clearing after the call makes each registered callback one-shot.
			if (AdClosedEvent != null) {
				AdClosedEvent ();
				AdClosedEvent = null;
			}
		}

		protected virtual void OnAdFailedToLoad ()
		{
			if (AdFailedToLoadEvent != null) {
				AdFailedToLoadEvent ();
				AdFailedToLoadEvent = null;
			}
		}

		protected virtual void OnAdLeftApplication ()
		{
			if (AdLeftApplicationEvent != null) {
				AdLeftApplicationEvent ();
				AdLeftApplicationEvent = null;
			}
		}

		protected virtual void OnAdLoaded ()
		{
			if (AdLoadedEvent != null) {
				AdLoadedEvent ();
				AdLoadedEvent = null;
			}
		}

		protected virtual void OnAdOpened ()
		{
			if (AdOpenedEvent != null) {
				AdOpenedEvent ();
				AdOpenedEvent = null;
			}
		}
	}
}
