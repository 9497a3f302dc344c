// Stand-in helper for the phone's Java side (not a Java class itself): what every com.obveza.*
// stand-in shares. It prints a line as the phone, reads the phone's settings, and calls back Unity
// the way the Java classes do (com.unity3d.player.UnityPlayer.UnitySendMessage).
using System;
using UnityEngine;

namespace AndroidStandIn {
	internal static class Phone {
		public static void Print(string line) {
			Engine.Print("[phone] " + line);
		}

		/// <summary>
		/// Calls back a GameObject's method by name on the next frame; a button or ad with no
		/// object or method named sends nothing.
		/// </summary>
		public static void Send(string gameObject, string method, string value) {
			if (string.IsNullOrEmpty(gameObject) || string.IsNullOrEmpty(method))
				return;

			UnityPlayer.UnitySendMessage(gameObject, method, value ?? string.Empty);
		}

		/// <summary>
		/// A phone setting (environment variable), read anew on every call.
		/// </summary>
		public static string Setting(string name, string @default) {
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? @default : value;
		}
	}
}
