// Stand-in for the Unity 4 player loop: the scene list, the frame loop, message dispatch by name, coroutines and
// Instantiate's cloning. `Engine` itself is added for the player and the tests (Frame, Reset, Print); the game does not
// call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<string, KeyValuePair<string, string>>> pendingMessages =
			new List<KeyValuePair<string, KeyValuePair<string, string>>>();

		/// <summary>Every line printed by the stand-ins (Debug.Log, OpenURL, the phone ...), in order.</summary>
		public static readonly List<string> Printed = new List<string>();

		/// <summary>Set by the player: Application.LoadLevelAdditive(name) asks it for that scene's objects.</summary>
		public static Action<string> LevelLoader;

		public static bool QuitRequested { get; internal set; }

		public static void Print(string line) {
			Printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>The live root objects in scene order.</summary>
		public static GameObject[] Roots() { return roots.Where(t => !t.destroyed).Select(t => t.gameObject).ToArray(); }

		internal static IEnumerable<GameObject> AllObjects() {
			return Roots().SelectMany(g => g.Hierarchy(true)).ToList();
		}

		/// <summary>Ends the run (saving PlayerPrefs as a quitting app does) and starts an empty one.</summary>
		public static void Reset() {
			PlayerPrefs.Save();
			foreach (var go in Roots()) go.DestroyNow();
			roots.Clear();
			pendingDestroy.Clear();
			pendingMessages.Clear();
			Printed.Clear();
			QuitRequested = false;
			LevelLoader = null;
			Time.Reset();
			Input.EndFrame();
			Random.random = new System.Random(0);
			PlayerPrefs.Load();
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		/// <summary>One frame: native messages, Start, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
		public static void Frame() {
			Time.Advance();
			var messages = pendingMessages.ToArray();
			pendingMessages.Clear();
			foreach (var m in messages) {
				var target = GameObject.Find(m.Key);
				if (target != null) target.SendMessage(m.Value.Key, m.Value.Value);
				else Print("UnitySendMessage: no object " + m.Key);
			}
			StartPending();
			foreach (var mb in Behaviours()) if (Live(mb) && mb.started) Messages.Call(mb, "Update");
			foreach (var mb in Behaviours()) if (mb.go.activeInHierarchy && !mb.destroyed) Coroutines.Resume(mb, false);
			StartPending();
			foreach (var mb in Behaviours()) if (Live(mb) && mb.started) Messages.Call(mb, "LateUpdate");
			foreach (var mb in Behaviours()) if (mb.go.activeInHierarchy && !mb.destroyed) Coroutines.Resume(mb, true);
			var destroy = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (var o in destroy) Object.DestroyImmediate(o);
			Input.EndFrame();
		}

		static void StartPending() {
			for (int pass = 0; pass < 10; pass++) {
				var list = Behaviours().Where(mb => Live(mb) && !mb.started).ToList();
				if (list.Count == 0) return;
				foreach (var mb in list) {
					if (!Live(mb) || mb.started) continue;
					mb.started = true;
					Messages.Call(mb, "Start");
				}
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.isEnabled && mb.awoken && mb.go.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (var go in Roots().SelectMany(g => g.Hierarchy(false)).ToList())
				foreach (var c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
	}

	/// <summary>Calls the engine's messages by name, as Unity does.</summary>
	internal static class Messages {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>The first declaration of the method, walking up from the most derived class.</summary>
		static MethodInfo Find(Type type, string name, int args) {
			var key = Tuple.Create(type, name, args);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethod);
			return methods[key] = found;
		}

		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		internal static bool Call(MonoBehaviour mb, string name) { return Invoke(mb, name, null, false); }

		internal static bool Send(MonoBehaviour mb, string name, object value) { return Invoke(mb, name, value, true); }

		static bool Invoke(MonoBehaviour mb, string name, object value, bool message) {
			MethodInfo m = null;
			if (message && value != null) m = Find(mb.GetType(), name, 1);
			if (m == null) m = Find(mb.GetType(), name, 0);
			if (m == null && message && value == null) m = Find(mb.GetType(), name, 1);
			if (m == null) return false;
			var args = m.GetParameters().Length == 0 ? null : new object[] { value };
			object result;
			try {
				result = m.Invoke(mb, args);
			} catch (TargetInvocationException e) {
				Engine.Print("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
				return true;
			}
			var routine = result as IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
			return true;
		}

		internal static void Awaken(Component c) {
			var mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.isEnabled && !mb.destroyed && mb.go.activeInHierarchy) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb) { Call(mb, "OnEnable"); }

		internal static void Disable(Behaviour b) {
			var mb = b as MonoBehaviour;
			if (mb != null && mb.awoken) Call(mb, "OnDisable");
		}

		/// <summary>The object became active in the hierarchy: Awake (first time) and OnEnable, parents first.</summary>
		internal static void Activate(GameObject go) {
			foreach (var g in go.Hierarchy(false).ToList()) {
				if (!g.activeInHierarchy) continue;
				foreach (var c in g.components.ToArray()) {
					var mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !g.activeInHierarchy) continue;
					if (!mb.awoken) Awaken(mb);
					else if (mb.isEnabled) Enable(mb);
				}
			}
		}

		/// <summary>The object left the hierarchy's active part: OnDisable, and its coroutines stop.</summary>
		internal static void Deactivate(GameObject go) {
			foreach (var g in go.Hierarchy(true).ToList()) {
				bool was = true; // active before: every object from g up to go's child is active itself
				for (var t = g.transform; t.gameObject != go; t = t.parent) if (!t.gameObject.activeSelf) was = false;
				if (!was) continue;
				foreach (var c in g.components.ToArray()) {
					var mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					mb.coroutines.Clear();
					if (mb.awoken && mb.isEnabled) Disable(mb);
				}
			}
		}
	}

	internal static class Coroutines {
		internal static void Resume(MonoBehaviour mb, bool endOfFrame) {
			foreach (var co in mb.coroutines.ToArray()) {
				if (!mb.coroutines.Contains(co)) continue;
				bool wantsEnd = co.waiting is WaitForEndOfFrame;
				if (wantsEnd != endOfFrame) continue;
				var inner = co.waiting as Coroutine;
				if (inner != null && !inner.done) continue;
				var www = co.waiting as WWW;
				if (www != null && !www.isDone) continue;
				// Any other yielded value, null or a wait object of another type, is stepped again
				// on the very next pass; Unity instead holds a WaitForSeconds until its time has
				// passed.
				Step(mb, co);
			}
		}

		internal static void Step(MonoBehaviour mb, Coroutine co) {
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Engine.Print("Exception in coroutine of " + mb.GetType().Name + ": " + e);
				more = false;
			}
			if (!more) {
				co.done = true;
				mb.coroutines.Remove(co);
				return;
			}
			var current = co.routine.Current;
			var nested = current as IEnumerator;
			if (nested != null) current = mb.StartCoroutine(nested);
			co.waiting = current;
		}
	}

	/// <summary>Instantiate: a fresh instance of each component, its serializable fields copied, and references inside
	/// the cloned hierarchy pointed at the copies.</summary>
	internal static class Cloner {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			var root = Build(original, null, map, pairs);
			root.name = original.name + "(Clone)";
			root.transform.localPosition = original.transform.position;
			root.transform.localScale = original.transform.lossyScale;
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			if (root.activeInHierarchy) Messages.Activate(root);
			return root;
		}

		static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs) {
			var go = new GameObject(src.name);
			go.active = false;
			if (parent != null) {
				Engine.roots.Remove(go.transform);
				go.transform.parentTr = parent;
				parent.children.Add(go.transform);
			}
			map[src] = go;
			map[src.transform] = go.transform;
			var t = go.transform;
			t.localPosition = src.transform.localPosition;
			t.localScale = src.transform.localScale;
			t.localEulerAngles = src.transform.localEulerAngles;
			foreach (var c in src.components) {
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (var child in src.transform.children)
				if (!child.destroyed) Build(child.gameObject, t, map, pairs);
			go.active = src.active;
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map) {
			for (var type = src.GetType(); type != null && type != typeof(object) && type != typeof(Object) && type != typeof(Component)
				&& type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (var f in type.GetFields(Flags)) {
					// Every instance field that is not readonly or marked NonSerialized is copied,
					// private ones included; Unity copies only public fields and those marked
					// SerializeField, so a plain private field of a clone keeps the value its
					// constructor gave it there.
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					object value;
					if (Copy(f.FieldType, f.GetValue(src), map, out value)) f.SetValue(dst, value);
				}
			}
			var b = src as Behaviour;
			if (b != null) ((Behaviour)dst).isEnabled = b.isEnabled;
		}

		/// <summary>False for a type Unity does not serialize: the fresh instance keeps its own value.</summary>
		static bool Copy(Type type, object value, Dictionary<Object, Object> map, out object result) {
			result = value;
			if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(type)) {
				var o = value as Object;
				Object mapped;
				if (o != null && map.TryGetValue(o, out mapped)) result = mapped;
				return true;
			}
			if (value == null) return false;
			if (type.IsValueType) return true;
			if (type.IsArray) {
				var src = (Array)value;
				var et = type.GetElementType();
				var arr = Array.CreateInstance(et, src.Length);
				for (int i = 0; i < src.Length; i++) {
					object v;
					if (!Copy(et, src.GetValue(i), map, out v)) return false;
					arr.SetValue(v, i);
				}
				result = arr;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var et = type.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)value) {
					object v;
					if (!Copy(et, e, map, out v)) return false;
					list.Add(v);
				}
				result = list;
				return true;
			}
			if (type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !IsCollection(type)) {
				// The copy takes the value's runtime type; Unity serializes a custom class by the
				// field's declared type, so there a derived instance comes back as the base class
				// without its extra fields.
				var copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}

		static bool IsCollection(Type type) { return typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string); }
	}
}
