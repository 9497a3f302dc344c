// The player's console: reads one command a line from standard input, runs it, and prints the screen.
using System;
using System.Linq;
using UnityEngine;

namespace Player {
	public static class Program {
		static string Help {
			get {
				var more = typeof(Commands).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(m => m.Name != "Run").Select(m => m.Name);
				return "commands: click <object>, back, wait [frames], screen, restart, quit, " + string.Join(", ", more) + " (see README)";
			}
		}

		public static void Main(string[] args) {
			Game.Start();
			Console.Write(Game.Screen());
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
				var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				if (words[0] == "quit") break;
				if (!Run(words[0], words.Skip(1).ToArray())) Console.WriteLine(Help);
				Console.Write(Game.Screen());
			}
			PlayerPrefs.Save();
		}

		/// <summary>One command; false when it is not known.</summary>
		public static bool Run(string command, string[] args) {
			switch (command) {
			case "click": if (args.Length > 0) Game.Click(string.Join(" ", args)); return args.Length > 0;
			case "back": Game.Back(); return true;
			case "wait": Game.Frames(args.Length > 0 ? int.Parse(args[0]) : Game.SettleFrames); return true;
			case "screen": return true;
			case "restart": Game.Start(); return true;
			}
			return Commands.Run(command, args);
		}
	}

	/// <summary>Commands of the scenes (touch, type, answer ...): a static method of this class named as the
	/// command, taking the command's words, each part in its own file.</summary>
	public static partial class Commands {
		public static bool Run(string command, string[] args) {
			var method = typeof(Commands).GetMethod(command, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			if (method == null || command == "Run") return false;
			method.Invoke(null, new object[] { args });
			return true;
		}
	}
}
