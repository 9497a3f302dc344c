// Stands in for the Java class com.obveza.utility.Notification on the phone: it turns the game's
// local notifications on or off as Cross.Android.Notification.Use is set, and prints it.
using AndroidStandIn;

namespace com.obveza.utility {
	public class Notification {
		public static void setUse(bool use) {
			Phone.Print("notification " + (use ? "on" : "off"));
		}
	}
}
