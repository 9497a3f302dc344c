// Stands in for the Java class com.obveza.ad.DirectTapIcon on the phone: an icon ad (see IconNetwork and
// AdNetwork).
namespace com.obveza.ad {
	public class DirectTapIcon : IconNetwork {
	}
}
