// Commands of the community stage lists: type into an input, scroll a list.
using UnityEngine;

namespace Player {
	public static partial class Commands {
		/// <summary>type &lt;input object&gt; &lt;text&gt;: sets the input's value and submits it.</summary>
		public static void type(string[] args) {
			var go = args.Length > 0 ? Game.Find(args[0]) : null;
			var input = go == null ? null : go.GetComponent<UIInput>();
			if (input == null) {
				Engine.Print("[player] no input " + (args.Length > 0 ? args[0] : ""));
				return;
			}
			input.value = string.Join(" ", args, 1, args.Length - 1);
			input.Submit();
			Game.Frames();
		}

		/// <summary>scroll &lt;object&gt; &lt;dy&gt;: scrolls the list (positive dy moves it up, to later rows).</summary>
		public static void scroll(string[] args) {
			var go = args.Length > 1 ? Game.Find(args[0]) : null;
			var view = go == null ? null : go.GetComponent<UIScrollView>();
			if (view == null) {
				Engine.Print("[player] no scroll view " + (args.Length > 0 ? args[0] : ""));
				return;
			}
			view.Scroll(new Vector3(0, float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture), 0));
			Game.Frames();
		}
	}
}
