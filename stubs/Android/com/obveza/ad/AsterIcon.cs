// Stands in for the Java class com.obveza.ad.AsterIcon on the phone: an icon ad (see IconNetwork and
// AdNetwork).
namespace com.obveza.ad {
	public class AsterIcon : IconNetwork {
	}
}
