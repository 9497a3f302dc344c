// Stands in for the Java class com.obveza.ad.NendInterstitial on the phone: an interstitial ad (see AdNetwork).
namespace com.obveza.ad {
	public class NendInterstitial : AdNetwork {
	}
}
