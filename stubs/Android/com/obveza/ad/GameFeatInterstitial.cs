// Stands in for the Java class com.obveza.ad.GameFeatInterstitial on the phone: an interstitial ad (see AdNetwork).
namespace com.obveza.ad {
	public class GameFeatInterstitial : AdNetwork {
	}
}
