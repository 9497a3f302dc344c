// Stands in for the Java class com.obveza.ad.AlertDialogDefault on the phone: an ad dialog (see AdNetwork).
namespace com.obveza.ad {
	public class AlertDialogDefault : AdNetwork {
	}
}
