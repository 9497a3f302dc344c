// Stands in for the Java class com.obveza.ad.AdMobDialog on the phone: an ad dialog (see
// AdNetwork). It also takes the legacy Cross.Android.Ad.AdMobDialogManager's calls: create (its
// settings joined by "_"), printed, and show with the dialog's icon, title, message and three
// buttons, which opens that dialog as com.obveza.utility.Dialog does.
using com.obveza.utility;

namespace com.obveza.ad {
	public class AdMobDialog : AdNetwork {
		public void create(string @params) {
			Print("create \"" + @params + "\"");
		}

		public void show(int icon, string title, string message,
			string positiveText, string positiveGameObject, string positiveMethod, string positiveValue,
			string neutralText, string neutralGameObject, string neutralMethod, string neutralValue,
			string negativeText, string negativeGameObject, string negativeMethod, string negativeValue,
			string @params) {
			Print("show");
			Dialog.Show(new Dialog.Window(icon, title, message,
				new Dialog.Button(positiveText, positiveGameObject, positiveMethod, positiveValue),
				new Dialog.Button(neutralText, neutralGameObject, neutralMethod, neutralValue),
				new Dialog.Button(negativeText, negativeGameObject, negativeMethod, negativeValue)));
		}
	}
}
