// The phone's native dialog in the player: `answer positive|neutral|negative` presses a button of the open dialog,
// and the screen shows the open dialog.
using System.Text;
using com.obveza.utility;

namespace Player {
	public static partial class Commands {
		public static void answer(string[] args) {
			if (args.Length == 0 || !Dialog.Answer(args[0])) UnityEngine.Engine.Print("[player] no dialog button " + string.Join(" ", args));
			Game.Frames();
		}
	}

	public static partial class Scenes {
		static void Screen_Dialog(StringBuilder sb) {
			var d = Dialog.Open;
			if (d == null) return;
			sb.Append("  dialog \"" + d.Title + "\" \"" + d.Message + "\"");
			if (d.Positive != null) sb.Append(" positive \"" + d.Positive.Text + "\"");
			if (d.Neutral != null) sb.Append(" neutral \"" + d.Neutral.Text + "\"");
			if (d.Negative != null) sb.Append(" negative \"" + d.Negative.Text + "\"");
			sb.AppendLine();
		}
	}
}
