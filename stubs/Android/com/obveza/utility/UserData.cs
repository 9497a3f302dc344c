// Stands in for the Java class com.obveza.utility.UserData on the phone: the device's own data
// that Cross.Android.UserData asks for through static calls. The values come from the phone's
// settings (environment variables), read anew on every call:
//   PHONE_DEVICE_ID  the device id (default "device-0001")
//   PHONE_COUNTRY    the country's ISO code, handed back in lower case as Android does (default "us")
//   PHONE_APPS       the installed apps, by package name and/or application name, comma-separated
//                    (default none)
using System;
using AndroidStandIn;

namespace com.obveza.utility {
	public class UserData {
		/// <summary>
		/// The game's own package on this phone.
		/// </summary>
		public const string Package = "com.example.onestroke";

		/// <summary>
		/// What Android hands apps instead of the Wi-Fi MAC address (they may not read the real one).
		/// </summary>
		public const string HiddenMacAddress = "02:00:00:00:00:00";

		public static string getDeviceId() {
			return Phone.Setting("PHONE_DEVICE_ID", "device-0001");
		}

		public static string getMacAddress() {
			return HiddenMacAddress;
		}

		public static string getCountryCode() {
			return Phone.Setting("PHONE_COUNTRY", "us").Trim().ToLowerInvariant();
		}

		public static string getPackageName() {
			return Package;
		}

		/// <summary>
		/// True when an installed app has exactly this package name.
		/// </summary>
		public static bool isExistApplicationFromPackageName(string packageName) {
			foreach (string app in InstalledApps()) {
				if (app == packageName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// True when an installed app's name (its label, e.g. "Twitter") matches, ignoring case.
		/// </summary>
		public static bool isExistApplicationFromApplicationName(string applicationName) {
			foreach (string app in InstalledApps()) {
				if (string.Equals(app, applicationName, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		private static string[] InstalledApps() {
			return Phone.Setting("PHONE_APPS", string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		}
	}
}
