/*
 * Sends its category, action and label as an analytics event with value 1 on each OnClick message.
 */
using UnityEngine;
using Cross.Android.Analytics;

namespace Cross.Android.Analytics {
	public class AnalyticsButton : MonoBehaviour {
		public string category = "Title";
		public string action = "Click";
		public string label = "Title_Play";
		
		private void OnClick() {
			AnalyticsManager.TrackEvent(category, action, label, 1);
		}
	}
}
