// Stands in for the Java class com.obveza.ad.AdMobInterstitial on the phone: an interstitial ad
// (see AdNetwork). It also takes the legacy Cross.Android.Ad.AdMobInterstitialManager's create
// (its settings joined by "_"), which it prints; the legacy show is AdNetwork's.
namespace com.obveza.ad {
	public class AdMobInterstitial : AdNetwork {
		public void create(string @params) {
			Print("create \"" + @params + "\"");
		}
	}
}
