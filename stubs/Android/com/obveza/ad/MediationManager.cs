// Stands in for the Java class com.obveza.ad.MediationManager on the phone: the banner ad (see
// AdNetwork). It also takes the legacy Cross.Android.Ad.MediationManager's calls (create with the
// app id and the banner's place on screen, allDestroy), which it prints.
namespace com.obveza.ad {
	public class MediationManager : AdNetwork {
		protected override bool StaysShown {
			get { return true; }
		}

		public void create(string appId, int left, int top, int right, int bottom) {
			Print("create \"" + appId + "\" (" + left + ", " + top + ", " + right + ", " + bottom + ")");
		}

		public void allDestroy() {
			Print("allDestroy");
		}
	}
}
