/*
 * Base for Android dialog wrappers with a two-step protocol: Create sends "create" with one
 * underscore-joined parameter string, and Show sends a bare "show". Both calls do nothing when
 * Skip is set or no Java object exists.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Cross.Android.Ad
{
	public abstract class AdDialogBase<T> : AndroidBase<T> where T : AdDialogBase<T>
	{
		abstract public void Create ();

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
				// There is no once-only flag, so each Create resends "create". Errors are
				// swallowed.
				Call ("create", androidValues.ToArray ());
			} catch {
			}
		}

		public void Show ()
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			try {
				Call ("show");
			} catch {
			}
		}
	}
}
