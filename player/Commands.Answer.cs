// The answer command: presses a button (positive, neutral or negative) of the open native dialog.
namespace Player {
	public static partial class Commands {
		public static void answer(string[] args) {
			if (args.Length == 0 || !com.obveza.utility.Dialog.Answer(args[0])) UnityEngine.Engine.Print("[player] no dialog button " + string.Join(" ", args));
			Game.Frames();
		}
	}
}
