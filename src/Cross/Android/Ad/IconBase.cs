/*
 * Creates and removes native icon ads placed over a Unity object's on-screen area. The target's
 * bounds are taken as its position plus or minus half its lossyScale, projected through the camera
 * into screen pixels, and the vertical values are flipped to measure from the top of the screen.
 * Each create call gets a new GUID that the caller keeps and later passes to Destroy. AllDestroy
 * removes every icon through one call.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Cross.Android.Ad
{
	public abstract class IconBase<T> : AndroidBase<T> where T : IconBase<T>
	{
		abstract public string Create (GameObject target, Camera camera);

		protected string CreateExecute (GameObject target, Camera camera, params object[] @params)
		{
			if (Skip == true) {
				// Returns an empty id, meaning no icon was made, when skipped, when the target or
				// camera is null, or when no Java object exists.
				return string.Empty;
			}
			if (target == null || camera == null) {
				return string.Empty;
			}
			if (!ExistAndroidJavaObject) {
				return string.Empty;
			}

			// For a target at (0,0) with scale (2,1), the corners are upperLeft (-1, 0.5) and
			// bottomRight (1, -0.5) in world space. The target's z is kept for both.
			Vector3 upperLeft = new Vector3 (target.transform.position.x - 0.5f * target.transform.lossyScale.x, target.transform.position.y + 0.5f * target.transform.lossyScale.y, target.transform.position.z);
			Vector3 bottomRight = new Vector3 (target.transform.position.x + 0.5f * target.transform.lossyScale.x, target.transform.position.y - 0.5f * target.transform.lossyScale.y, target.transform.position.z);
			upperLeft = camera.ViewportToScreenPoint (camera.WorldToViewportPoint (upperLeft));
			bottomRight = camera.ViewportToScreenPoint (camera.WorldToViewportPoint (bottomRight));

			List<object> androidValues = new List<object> ();

			string id = System.Guid.NewGuid ().ToString ();
			androidValues.Add (id);
			androidValues.Add ((int)upperLeft.x);
			// Unity screen y grows upward, so it is subtracted from Screen.height. On a
			// 1920-pixel-high screen, y 1000 becomes 920. The casts truncate toward zero.
			androidValues.Add ((int)(Screen.height - upperLeft.y));
			androidValues.Add ((int)bottomRight.x);
			androidValues.Add ((int)(Screen.height - bottomRight.y));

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
				// The id is returned only when Call did not throw. Otherwise the result is empty
				// and nothing needs destroying.
				return id;
			} catch {
			}
			return string.Empty;
		}

		public void AllDestroy ()
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			try {
				Call ("allDestroy");
			} catch {
			}
		}

		public void Destroy (string id)
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			try {
				Call ("destroy", id);
			} catch {
			}
		}
	}
}
