// Stands in for the Java class com.obveza.utility.Dialog on the phone: the native alert dialog
// that Cross.Android.AlertDialog shows. A shown dialog is printed and stays open until the user
// answers one of its buttons (Dialog.Answer, typed into the player); the answer calls back that
// button's GameObject method with the button's value and closes the dialog.
using System.Collections.Generic;
using AndroidStandIn;

namespace com.obveza.utility {
	public class Dialog {
		public const string Positive = "positive";
		public const string Neutral = "neutral";
		public const string Negative = "negative";

		/// <summary>
		/// Open dialogs in the order shown; a later one lies on top of an earlier one.
		/// </summary>
		private static readonly List<Window> open = new List<Window>();

		/// <summary>
		/// The dialog on top of the screen, the one the user answers; null when none is open.
		/// </summary>
		public static Window Open {
			get { return open.Count == 0 ? null : open[open.Count - 1]; }
		}

		/// <summary>
		/// Cross.Android.AlertDialog's "show": icon, title, message, then text, GameObject name,
		/// method and value of the positive, neutral and negative buttons, then the extra params
		/// joined by "_". A button with no text is not shown.
		/// </summary>
		public void show(int icon, string title, string message,
			string positiveText, string positiveGameObject, string positiveMethod, string positiveValue,
			string neutralText, string neutralGameObject, string neutralMethod, string neutralValue,
			string negativeText, string negativeGameObject, string negativeMethod, string negativeValue,
			string @params) {
			Show(new Window(icon, title, message,
				new Button(positiveText, positiveGameObject, positiveMethod, positiveValue),
				new Button(neutralText, neutralGameObject, neutralMethod, neutralValue),
				new Button(negativeText, negativeGameObject, negativeMethod, negativeValue)));
		}

		/// <summary>
		/// Opens a dialog on top and prints it; the ad dialogs show theirs through this too.
		/// </summary>
		internal static void Show(Window window) {
			open.Add(window);

			string line = "dialog \"" + window.Title + "\" \"" + window.Message + "\"";
			if (window.Positive != null)
				line += " " + Positive + " \"" + window.Positive.Text + "\"";
			if (window.Neutral != null)
				line += " " + Neutral + " \"" + window.Neutral.Text + "\"";
			if (window.Negative != null)
				line += " " + Negative + " \"" + window.Negative.Text + "\"";
			Phone.Print(line);
		}

		/// <summary>
		/// The user presses a button of the open dialog: which is positive, neutral or negative.
		/// The dialog closes and the button's GameObject method gets the button's value. False when
		/// no dialog is open or it has no such button.
		/// </summary>
		public static bool Answer(string which) {
			Window window = Open;
			if (window == null)
				return false;

			Button button = null;
			switch ((which ?? string.Empty).Trim().ToLowerInvariant()) {
				case Positive:
					button = window.Positive;
					break;
				case Neutral:
					button = window.Neutral;
					break;
				case Negative:
					button = window.Negative;
					break;
			}
			if (button == null)
				return false;

			open.Remove(window);
			Phone.Print("dialog answered " + which.Trim().ToLowerInvariant() + " \"" + button.Text + "\"");
			Phone.Send(button.GameObject, button.Method, button.Value);
			return true;
		}

		/// <summary>
		/// Closes every open dialog unanswered (for a fresh run in the same process).
		/// </summary>
		public static void CloseAll() {
			open.Clear();
		}

		public class Window {
			public Window(int icon, string title, string message, Button positive, Button neutral, Button negative) {
				Icon = icon;
				Title = title ?? string.Empty;
				Message = message ?? string.Empty;
				Positive = positive.Shown ? positive : null;
				Neutral = neutral.Shown ? neutral : null;
				Negative = negative.Shown ? negative : null;
			}

			public int Icon { get; private set; }
			public string Title { get; private set; }
			public string Message { get; private set; }
			/// <summary>Null when the dialog has no such button.</summary>
			public Button Positive { get; private set; }
			public Button Neutral { get; private set; }
			public Button Negative { get; private set; }
		}

		public class Button {
			public Button(string text, string gameObject, string method, string value) {
				Text = text ?? string.Empty;
				GameObject = gameObject ?? string.Empty;
				Method = method ?? string.Empty;
				Value = value ?? string.Empty;
			}

			public string Text { get; private set; }
			/// <summary>The name of the GameObject called back; empty for none.</summary>
			public string GameObject { get; private set; }
			public string Method { get; private set; }
			public string Value { get; private set; }

			internal bool Shown {
				get { return Text.Length > 0; }
			}
		}
	}
}
