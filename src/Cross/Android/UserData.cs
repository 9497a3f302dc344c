using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// The device's own data (device id, MAC address, country, package name, installed apps) from
	/// the Java class com.obveza.utility.UserData, through static calls. Off Android, where that
	/// class does not exist, every member answers empty or false.
	/// </summary>
	public static class UserData {
		private const string ClassName = "com.obveza.utility.UserData";

		private static AndroidJavaClass ajc;

		public static string DeviceId {
			get { return CallStatic<string>("getDeviceId") ?? string.Empty; }
		}

		public static string MacAddress {
			get { return CallStatic<string>("getMacAddress") ?? string.Empty; }
		}

		/// <summary>
		/// The ISO country code in lower case, e.g. "jp"; empty when unknown.
		/// </summary>
		public static string CountryCode {
			get { return CallStatic<string>("getCountryCode") ?? string.Empty; }
		}

		public static string PackageName {
			get { return CallStatic<string>("getPackageName") ?? string.Empty; }
		}

		public static bool IsJapanese {
			get { return CountryCode.ToLower() == "jp"; }
		}

		public static bool IsExistApplicationFromPackageName(string packageName) {
			return CallStatic<bool>("isExistApplicationFromPackageName", packageName);
		}

		public static bool IsExistApplicationFromApplicationName(string applicationName) {
			return CallStatic<bool>("isExistApplicationFromApplicationName", applicationName);
		}

		/// <summary>
		/// Creates the Java class on first use, as AndroidBase does; a missing class or a failed
		/// call gives default(U), and creation is tried again on the next call.
		/// </summary>
		private static U CallStatic<U>(string methodName, params object[] args) {
			try {
				if (ajc == null)
					ajc = new AndroidJavaClass(ClassName);

				return ajc.CallStatic<U>(methodName, args);
			} catch {
				return default(U);
			}
		}
	}
}
