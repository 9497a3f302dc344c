/*
 * Forwards page views and events to a Java analytics class, tagged with the tracking id set on the
 * singleton instance in the Inspector. Each call returns silently when there is no instance, the
 * id is empty or the Java object cannot be built.
 */
using UnityEngine;
using Cross.Android.Analytics;

namespace Cross.Android.Analytics {
	public class AnalyticsManager : AndroidBase<AnalyticsManager> {
		[SerializeField] private string id = string.Empty;

		protected override string ClassName {
			get { return "com.obveza.googleplayservices.Analytics"; }
		}

		private static string Id {
			get {
				if (Instance == null)
					return string.Empty;

				return Instance.id;
			}
		}
		
		public static void TrackPageView(string page) {
			if (Instance == null || Skip || string.IsNullOrEmpty(Id))
				return;

			if (!ExistAndroidJavaObject)
				return;

			Call("TrackPageView", Id, page);
		}

		/// <summary>
		/// Widens the int value to long and uses the long overload.
		/// </summary>
		public static void TrackEvent(string category, string action, string label, int value) {
			TrackEvent(category, action, label, (long)value);
		}
		
		public static void TrackEvent(string category, string action, string label, long value) {
			if (Instance == null || Skip || string.IsNullOrEmpty(Id))
				return;

			if (!ExistAndroidJavaObject)
				return;

			Call("TrackEvent", Id, category, action, label, value);
		}
	}
}
