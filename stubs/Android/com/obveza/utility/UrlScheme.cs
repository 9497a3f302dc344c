// Stands in for the Java class com.obveza.utility.UrlScheme on the phone: it opens a URL scheme
// (an app's own address, such as twitter://post?message=...) that Cross.Android.UrlScheme sends,
// prints it, and reports the result to the GameObject method named with it.
using AndroidStandIn;

namespace com.obveza.utility {
	public class UrlScheme {
		/// <summary>
		/// The results the game expects (Cross.Android.TwitterManager.TweetResult).
		/// </summary>
		public const string Success = "-1";
		public const string Failure = "0";

		public void open(string url, string gameObject, string method) {
			Phone.Print("open " + url);
			Phone.Send(gameObject, method, Success);
		}
	}
}
