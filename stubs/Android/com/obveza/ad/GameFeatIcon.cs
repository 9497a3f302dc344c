// Stands in for the Java class com.obveza.ad.GameFeatIcon on the phone: an icon ad (see IconNetwork and
// AdNetwork).
namespace com.obveza.ad {
	public class GameFeatIcon : IconNetwork {
	}
}
