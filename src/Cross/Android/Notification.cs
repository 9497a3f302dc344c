using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// Whether the game's local notifications are on, kept in PlayerPrefs (on until turned off).
	/// Setting it also tells the Java class com.obveza.utility.Notification; off Android only the
	/// preference is kept.
	/// </summary>
	public static class Notification {
		public const string UseKey = "Cross.Android.Notification.UseKey";

		private const string ClassName = "com.obveza.utility.Notification";

		public static bool Use {
			get { return PlayerPrefs.GetInt(UseKey, 1) == 1; }
			set {
				PlayerPrefs.SetInt(UseKey, value ? 1 : 0);
				PlayerPrefs.Save();

				try {
					new AndroidJavaClass(ClassName).CallStatic("setUse", value);
				} catch {}
			}
		}
	}
}
