/*
 * Reports its page name as a page view each time it is enabled.
 */
using UnityEngine;
using Cross.Android.Analytics;

namespace Cross.Android.Analytics {
	public class AnalyticsPageView : MonoBehaviour {
		public string page = "Title";

		private void OnEnable() {
			AnalyticsManager.TrackPageView(page);
		}
	}
}
