using System;
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// Opens a URL scheme (an app's own address, e.g. "twitter://post?message=") with a text
	/// through the Java class com.obveza.utility.UrlScheme. The Java side reports the result to
	/// the callback GameObject's method by name, with TwitterManager.TweetResult.Success ("-1") or
	/// Failure ("0").
	/// </summary>
	public class UrlScheme : AndroidBase<UrlScheme> {
		protected override string ClassName {
			get { return "com.obveza.utility.UrlScheme"; }
		}

		/// <summary>
		/// Opens url followed by the Uri-escaped text. Without the Java object nothing is opened and
		/// no result is reported.
		/// </summary>
		public static void Open(string url, string text, GameObject callbackObject, string callbackMethod) {
			if (Skip)
				return;

			if (!ExistAndroidJavaObject)
				return;

			Call(
				"open",
				url + Uri.EscapeDataString(text == null ? string.Empty : text),
				callbackObject == null ? string.Empty : callbackObject.name,
				callbackMethod == null ? string.Empty : callbackMethod);
		}
	}
}
