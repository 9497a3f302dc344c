// Stands in for the Java class com.obveza.ad.NendDialog on the phone: an ad dialog (see AdNetwork).
namespace com.obveza.ad {
	public class NendDialog : AdNetwork {
	}
}
