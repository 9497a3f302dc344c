/*
 * Base for singletons that each wrap one Java class, named by ClassName, so C# can call into it.
 * Instance methods go through an AndroidJavaObject and static methods through an AndroidJavaClass;
 * each handle is created on first need and cached on the singleton instance. Every Call and
 * CallStatic helper first checks that its Java handle exists, then swallows any exception. A
 * failure therefore shows up only as a void call that does nothing or as a default(U) result.
 */
using UnityEngine;

namespace Cross.Android {
	public abstract class AndroidBase<T> : Singleton<T> where T : AndroidBase<T> {
		protected const string Split = "_";

		protected abstract string ClassName { get; }

		private AndroidJavaObject ajo;
		private AndroidJavaClass ajc;

		protected AndroidBase() {}

		private static AndroidJavaObject AJO {
			get {
				if (Instance == null)
					return null;

				return Instance.ajo;
			}
		}

		/// <summary>
		/// If construction throws, false is returned and ajo stays null, so the next access tries
		/// again.
		/// </summary>
		protected static bool ExistAndroidJavaObject {
			get {
				if (Instance == null)
					return false;

				if (Instance.ajo == null) {
					try {
						Instance.ajo = new AndroidJavaObject(Instance.ClassName);
					} catch {
						return false;
					}
				}

				return Instance.ajo != null;
			}
		}

		/// <summary>
		/// Returns the AndroidJavaClass through its AndroidJavaObject base type, which is what the
		/// CallStatic helpers call on.
		/// </summary>
		private static AndroidJavaObject AJC {
			get {
				if (Instance == null)
					return null;

				return Instance.ajc;
			}
		}

		protected static bool ExistAndroidJavaClass {
			get {
				if (Instance == null)
					return false;

				if (Instance.ajc == null) {
					try {
						Instance.ajc = new AndroidJavaClass(Instance.ClassName);
					} catch {
						return false;
					}
				}

				return Instance.ajc != null;
			}
		}

		protected static void Call(string methodName, params object[] args) {
			if (!ExistAndroidJavaObject)
				return;

			try {
				AJO.Call(methodName, args);
			} catch {}
		}

		protected static U Call<U>(string methodName, params object[] args) {
			if (!ExistAndroidJavaObject)
				return default(U);

			try {
				return AJO.Call<U>(methodName, args);
			} catch {
				return default(U);
			}
		}

		protected static void CallStatic(string methodName, params object[] args) {
			if (!ExistAndroidJavaClass)
				return;

			try {
				AJC.CallStatic(methodName, args);
			} catch {}
		}

		protected static U CallStatic<U>(string methodName, params object[] args) {
			if (!ExistAndroidJavaClass)
				return default(U);

			try {
				return AJC.CallStatic<U>(methodName, args);
			} catch {
				return default(U);
			}
		}

		protected static bool Skip {
			get {
				return false;
			}
		}
	}
}
