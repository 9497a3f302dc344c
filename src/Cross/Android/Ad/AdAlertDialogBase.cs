/*
 * Base for Android dialog wrappers that pair an alert with an ad through a Java object.
 * CreateExecute sends "create" once with the extra parameters joined into one string. Show then
 * sends "show" with the icon, the texts and, for each of three buttons, a GameObject name, a
 * method name and a value. Both calls return early when Skip is set or no Java object exists, and
 * both swallow exceptions from Call.
 */
using UnityEngine;

using System.Collections.Generic;

namespace Cross.Android.Ad
{
	[ExecuteInEditMode]
	public abstract class AdAlertDialogBase<T> : AndroidBase<T> where T : AdAlertDialogBase<T>
	{
		protected AdAlertDialogBase () : base()
		{
		}

		/// <summary>
		/// Set after a "create" call that did not throw. No reset is shown, so later CreateExecute
		/// calls do nothing.
		/// </summary>
		protected bool create;

		abstract public void Create ();

		/// <param name="params">Method create parameter.<br />[JSON handling available]</param>
		protected void CreateExecute (params object[] @params)
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
			if (create == true) {
				return;
			}
			List<object> androidValues = new List<object> ();
			
			// Parameters are joined with underscores. ("u", null, 2) becomes "u__2", because a
			// null adds only its separator, and (null, "x") becomes "_x".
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
				// The flag is set only when Call returns normally, so a failed create is retried
				// on the next call.
				Call ("create", androidValues.ToArray ());
				create = true;
			} catch {
			}
		}

		/// <param name="params">Method show parameter.<br />[JSON handling available]</param>
		public void Show (
			int icon, string title, string message, 
			string positiveText, GameObject positiveGameObject, string positiveMethod, string positiveValue,
			string neutralText, GameObject neutralGameObject, string neutralMethod, string neutralValue,
			string negativeText, GameObject negativeGameObject, string negativeMethod, string negativeValue,
		                   params object[] @params)
		{
			if (Skip == true) {
				return;
			}
			if (!ExistAndroidJavaObject) {
				return;
			}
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
			try {
				// Each button target is sent as its GameObject name, or an empty string when that
				// GameObject is null.
				Call ("show", 
				           icon, title, message, 
				           positiveText, (positiveGameObject == null ? string.Empty : positiveGameObject.name), positiveMethod, positiveValue,
				           neutralText, (neutralGameObject == null ? string.Empty : neutralGameObject.name), neutralMethod, neutralValue,
				           negativeText, (negativeGameObject == null ? string.Empty : negativeGameObject.name), negativeMethod, negativeValue,
				           @params_concat);
			} catch {
			}
		}
	}
}
