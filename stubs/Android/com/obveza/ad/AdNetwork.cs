// Stands in for what the phone's ad network classes (com.obveza.ad.*) share: the one plain
// stand-in for every network. An ad loads at once; showing it prints it and reports it shown and
// then closed (a banner or icon stays on screen and reports closed when it is closed). Reports go
// back by UnitySendMessage to the manager GameObject named in "load", as the methods LoadSuccess,
// Show and Close of Cross.Android.Ad.AdManager, each with the ad's id. Nothing is bought or paid.
using AndroidStandIn;
using com.obveza.utility;

namespace com.obveza.ad {
	public abstract class AdNetwork {
		private string manager = string.Empty;
		private string id = string.Empty;
		private Dialog.Window dialog;
		private bool showing;

		/// <summary>
		/// Banners and icons stay on screen once shown, until closed.
		/// </summary>
		protected virtual bool StaysShown {
			get { return false; }
		}

		protected void Print(string line) {
			Phone.Print(GetType().Name + " " + line);
		}

		/// <summary>
		/// Cross.Android.Ad.AdController's load of a banner or icon (its place on screen: left, top,
		/// right, bottom) or of an interstitial (0, 0, 0, 0); args are the network's own settings
		/// joined by "_".
		/// </summary>
		public void load(string manager, string id, int left, int top, int right, int bottom, string args) {
			this.manager = manager;
			this.id = id;
			dialog = null;
			Print("load (" + left + ", " + top + ", " + right + ", " + bottom + ") \"" + args + "\"");
			Phone.Send(manager, "LoadSuccess", id);
		}

		/// <summary>
		/// Cross.Android.Ad.AdController's load of an ad dialog: icon, title, message and the
		/// three buttons (text, GameObject name, method, value) as com.obveza.utility.Dialog takes
		/// them, then the network's own settings joined by "_". Showing opens this dialog.
		/// </summary>
		public void load(string manager, string id, int icon, string title, string message,
			string positiveText, string positiveGameObject, string positiveMethod, string positiveValue,
			string neutralText, string neutralGameObject, string neutralMethod, string neutralValue,
			string negativeText, string negativeGameObject, string negativeMethod, string negativeValue,
			string args) {
			this.manager = manager;
			this.id = id;
			dialog = new Dialog.Window(icon, title, message,
				new Dialog.Button(positiveText, positiveGameObject, positiveMethod, positiveValue),
				new Dialog.Button(neutralText, neutralGameObject, neutralMethod, neutralValue),
				new Dialog.Button(negativeText, negativeGameObject, negativeMethod, negativeValue));
			Print("load dialog \"" + title + "\" \"" + args + "\"");
			Phone.Send(manager, "LoadSuccess", id);
		}

		public void show() {
			Print("show");
			if (dialog != null)
				Dialog.Show(dialog);
			Phone.Send(manager, "Show", id);
			if (StaysShown)
				showing = true;
			else
				Phone.Send(manager, "Close", id);
		}

		public void close() {
			Print("close");
			if (!showing)
				return;
			showing = false;
			Phone.Send(manager, "Close", id);
		}
	}
}
