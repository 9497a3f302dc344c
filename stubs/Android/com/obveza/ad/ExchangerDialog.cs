// Stands in for the Java class com.obveza.ad.ExchangerDialog on the phone: the legacy
// Cross.Android.Ad.ExchangerDialogManager's ad dialog. It prints create (its settings joined by
// "_") and show (AdNetwork's).
namespace com.obveza.ad {
	public class ExchangerDialog : AdNetwork {
		public void create(string @params) {
			Print("create \"" + @params + "\"");
		}
	}
}
