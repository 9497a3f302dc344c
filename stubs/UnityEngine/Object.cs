// Stand-in for the Unity 4 engine's object model: UnityEngine.Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. Objects live in the engine's scene list (Engine); messages are found by name (Messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal bool destroyPending;
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) {
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Destroys at the end of the current frame, as Unity does.</summary>
		public static void Destroy(Object obj) {
			if (obj == null || obj.destroyPending) return;
			obj.destroyPending = true;
			Engine.pendingDestroy.Add(obj);
		}
		/// <summary>
		/// The delay t is ignored and the object goes at the end of this frame; Unity waits t
		/// seconds first.
		/// </summary>
		public static void Destroy(Object obj, float t) { Destroy(obj); }

		public static void DestroyImmediate(Object obj) {
			if (obj == null) return;
			var go = obj as GameObject;
			// A Transform passed here is left alone without any message; Unity logs an error for
			// it.
			if (go != null) go.DestroyNow();
			else if (obj is Component && !(obj is Transform)) ((Component)obj).DestroyNow();
		}

		/// <summary>
		/// An empty body: Unity marks the object to survive a non-additive level load, and here
		/// nothing is marked.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static Object Instantiate(Object original) {
			var go = original as GameObject;
			if (go != null) return Cloner.Clone(go);
			var c = original as Component;
			if (c != null) return Cloner.Clone(c.gameObject).GetComponent(c.GetType());
			throw new ArgumentException("Instantiate: " + original);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static Object FindObjectOfType(Type type) {
			foreach (var go in Engine.AllObjects())
				if (go.activeInHierarchy) {
					var c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object {
			var list = new List<T>();
			foreach (var go in Engine.AllObjects())
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is T && c != null) list.Add((T)(object)c);
			return list.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		Transform tr;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.roots.Add(tr);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return !destroyed && active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) Messages.Awaken(c);
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (var c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() {
			foreach (var g in Hierarchy(false)) { var c = g.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			return Hierarchy(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		/// <summary>This object and its descendants in depth-first order.</summary>
		internal IEnumerable<GameObject> Hierarchy(bool includeInactive) {
			if (destroyed || (!includeInactive && !activeInHierarchy)) yield break;
			yield return this;
			foreach (var child in tr.children.ToArray())
				foreach (var g in child.gameObject.Hierarchy(includeInactive))
					yield return g;
		}

		public void SetActive(bool value) {
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (!was && now) Messages.Activate(this);
			else if (was && !now) Messages.Deactivate(this);
		}

		public static GameObject Find(string name) {
			// Only the object's own name is compared, so a path such as "Parent/Child" finds
			// nothing here, where Unity walks that path.
			foreach (var go in Engine.AllObjects())
				if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (var c in components.ToArray()) {
				var mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && Messages.Send(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Print("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal void DestroyNow() {
			if (destroyed) return;
			if (activeInHierarchy) Messages.Deactivate(this);
			active = false; // the children below were deactivated with it: no second OnDisable
			foreach (var child in tr.children.ToArray()) child.gameObject.DestroyNow();
			foreach (var c in components.ToArray()) {
				var mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) Messages.Call(mb, "OnDestroy");
				c.destroyed = true;
			}
			tr.DetachForDestroy();
			destroyed = true;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public Collider collider { get { return go.GetComponent<Collider>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public override string name { get { return go == null ? null : go.name; } set { go.name = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

		internal void DestroyNow() {
			if (destroyed) return;
			var b = this as Behaviour;
			if (b != null && b.enabled && go.activeInHierarchy) Messages.Disable(b);
			var mb = this as MonoBehaviour;
			if (mb != null && mb.awoken) Messages.Call(mb, "OnDestroy");
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				var mb = this as MonoBehaviour;
				if (mb == null || go == null || !go.activeInHierarchy || !mb.awoken) return;
				if (value) Messages.Enable(mb); else Messages.Disable(mb);
			}
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal object waiting;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Runs the routine at once up to its first yield, then each frame as Unity does.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			// The routine runs even when the object is inactive; Unity refuses to start a
			// coroutine on an inactive object and logs an error.
			var co = new Coroutine { routine = routine };
			coroutines.Add(co);
			Coroutines.Step(this, co);
			return co;
		}
	}

	public class Transform : Component {
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		public Transform parent {
			get { return parentTr; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform value) { SetParent(value, true); }

		public void SetParent(Transform value, bool worldPositionStays) {
			if (value == parentTr) return;
			var world = position;
			var scale = lossyScale;
			bool was = go.activeInHierarchy;
			if (parentTr != null) parentTr.children.Remove(this); else Engine.roots.Remove(this);
			parentTr = value;
			if (parentTr != null) parentTr.children.Add(this); else Engine.roots.Add(this);
			if (worldPositionStays) {
				position = world;
				var ps = parentTr == null ? Vector3.one : parentTr.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool now = go.activeInHierarchy;
			if (!was && now) Messages.Activate(go);
			else if (was && !now) Messages.Deactivate(go);
		}

		static float Div(float a, float b) { return Math.Abs(b) < 1e-6f ? a : a / b; }

		public Vector3 lossyScale {
			get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
			set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		/// <summary>
		/// localEulerAngles plays no part here or in InverseTransformPoint: only scale and offset
		/// are applied, where Unity also rotates the point.
		/// </summary>
		public Vector3 TransformPoint(Vector3 local) {
			var p = Vector3.Scale(localScale, local) + localPosition;
			return parentTr == null ? p : parentTr.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 world) {
			var p = parentTr == null ? world : parentTr.InverseTransformPoint(world);
			p = p - localPosition;
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return parentTr == null ? this : parentTr.root; } }

		public Transform Find(string name) {
			// Only direct children are searched by exact name; Unity also follows a path of names
			// separated by slashes.
			foreach (var c in children) if (c.name == name) return c;
			return null;
		}

		internal void DetachForDestroy() {
			if (parentTr != null) parentTr.children.Remove(this); else Engine.roots.Remove(this);
			destroyed = true;
		}
	}
}
