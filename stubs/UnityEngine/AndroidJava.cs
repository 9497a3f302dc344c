// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass) and the Java side's
// UnityPlayer.UnitySendMessage. A Java class is the C# class of the same full name in a loaded assembly (the phone
// stand-in, assembly "Android"); a name with no such class throws, as on a phone without it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		readonly Type type;
		readonly object instance;

		public AndroidJavaObject(string className, params object[] args) : this(className, true, args) { }

		protected AndroidJavaObject(string className, bool create, params object[] args) {
			type = FindClass(className);
			// A missing class, like a missing method in Invoke, throws a plain Exception here;
			// Unity throws an AndroidJavaException.
			if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			if (create) instance = Activator.CreateInstance(type, args ?? new object[0]);
		}

		static Type FindClass(string className) {
			var type = Search(className);
			if (type == null) {
				try { Assembly.Load("Android"); } catch { }
				type = Search(className);
			}
			return type;
		}

		static Type Search(string className) {
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies()) {
				if (asm.IsDynamic) continue;
				var t = asm.GetType(className, false);
				if (t != null) return t;
			}
			return null;
		}

		public void Call(string methodName, params object[] args) { Invoke(instance, methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Convert<ReturnType>(Invoke(instance, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Convert<ReturnType>(Invoke(null, methodName, args)); }

		object Invoke(object target, string methodName, object[] args) {
			args = args ?? new object[0];
			var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			// This takes the first public method with this name and argument count, then converts
			// the arguments to its parameter types; Unity instead looks the method up by a
			// signature built from the argument types.
			var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null) throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
			var ps = method.GetParameters();
			var converted = new object[args.Length];
			for (int i = 0; i < args.Length; i++) converted[i] = ConvertArg(args[i], ps[i].ParameterType);
			try {
				return method.Invoke(target, converted);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		static object ConvertArg(object value, Type to) {
			if (value == null || to.IsInstanceOfType(value)) return value;
			if (to == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			if (to.IsEnum) return Enum.ToObject(to, value);
			return System.Convert.ChangeType(value, to, CultureInfo.InvariantCulture);
		}

		static T Convert<T>(object value) { return value == null ? default(T) : (T)ConvertArg(value, typeof(T)); }

		/// <summary>
		/// Does nothing here; in Unity, Dispose releases the object's reference on the Java side.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className, false) { }
	}

	/// <summary>The Java side's way back into Unity: delivered on the next frame to the active object of that name.</summary>
	public static class UnityPlayer {
		public static void UnitySendMessage(string gameObjectName, string methodName, string value) {
			Engine.pendingMessages.Add(new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.KeyValuePair<string, string>>(
				gameObjectName, new System.Collections.Generic.KeyValuePair<string, string>(methodName, value)));
		}
	}
}
