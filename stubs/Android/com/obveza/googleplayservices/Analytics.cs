// Stands in for the Java class com.obveza.googleplayservices.Analytics on the phone: the tracker
// that Cross.Android.Analytics.AnalyticsManager sends page views and events to. It prints what
// it is sent.
using AndroidStandIn;

namespace com.obveza.googleplayservices {
	public class Analytics {
		public void TrackPageView(string id, string page) {
			Phone.Print("analytics " + id + " page view \"" + page + "\"");
		}

		public void TrackEvent(string id, string category, string action, string label, long value) {
			Phone.Print("analytics " + id + " event \"" + category + "\" \"" + action + "\" \"" + label + "\" " + value);
		}
	}
}
