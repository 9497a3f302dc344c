// Commands of the Produce scenes: typing into an input.
using UnityEngine;

namespace Player {
	public static partial class Commands {
		/// <summary>input &lt;object&gt; &lt;text&gt;: the text (the rest of the line, may be empty) as the value of that object's UIInput.</summary>
		public static void input(string[] args) {
			var go = args.Length > 0 ? Game.Find(args[0]) : null;
			var field = go == null ? null : go.GetComponent<UIInput>();
			if (field == null) {
				Engine.Print("[player] no input " + (args.Length > 0 ? args[0] : ""));
				return;
			}
			field.value = string.Join(" ", args, 1, args.Length - 1);
			Game.Frames();
		}
	}
}
