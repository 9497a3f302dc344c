// Stand-in for the Unity 4 engine's cameras and physics queries: an orthographic Camera (one screen pixel to one world
// unit), box and sphere colliders, and Physics.Raycast / RaycastAll against the active colliders' real shapes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled { get; set; } = true;

		/// <summary>The distance along the ray to the shape, or -1 (also when the ray starts inside it, as Unity's casts skip those).</summary>
		internal virtual float Intersect(Ray ray) { return -1; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Unlike Unity, where a box collider turns with its transform, this box stays lined up
		/// with the world axes: only the transform's position and lossy scale place and size it, so
		/// a rotated object is hit as if unrotated.
		/// </summary>
		internal override float Intersect(Ray ray) {
			var c = transform.TransformPoint(center);
			var s = transform.lossyScale;
			var half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - half.x, c.y - half.y, c.z - half.z }, hi = { c.x + half.x, c.y + half.y, c.z + half.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-8f) {
					if (o[i] < lo[i] - 1e-4f || o[i] > hi[i] + 1e-4f) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmin < 0) return -1;
			return tmin;
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;

		internal override float Intersect(Ray ray) {
			var c = transform.TransformPoint(center);
			var s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			var oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float disc = b * b - (Vector3.Dot(oc, oc) - r * r);
			if (disc < 0) return -1;
			float sq = (float)Math.Sqrt(disc);
			float t = -b - sq;
			return t < 0 ? -1 : t;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance) {
			var hits = new List<RaycastHit>();
			foreach (var go in Engine.AllObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.GetComponents<Collider>()) {
					if (!c.enabled) continue;
					float t = c.Intersect(ray);
					if (t < 0 || t > maxDistance + 1e-4f) continue;
					hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(t), distance = t });
				}
			}
			// The hits come sorted nearest first, which Unity does not promise for RaycastAll;
			// Raycast takes the first of them as the nearest hit.
			return hits.OrderBy(h => h.distance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			var hits = Hits(ray, distance).ToList();
			hitInfo = hits.FirstOrDefault();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) {
			return Hits(new Ray(origin, direction), distance).ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return Hits(ray, float.PositiveInfinity).ToArray(); }
	}

	/// <summary>Orthographic, looking along +z; the screen's centre is the camera's position.</summary>
	public class Camera : Behaviour {
		public Ray ScreenPointToRay(Vector3 position) {
			var p = transform.position;
			var origin = new Vector3(p.x + position.x - Screen.width / 2f, p.y + position.y - Screen.height / 2f, p.z - 1000);
			return new Ray(origin, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 world) {
			var p = transform.position;
			return new Vector3(world.x - p.x + Screen.width / 2f, world.y - p.y + Screen.height / 2f, world.z - p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 world) {
			var s = WorldToScreenPoint(world);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 viewport) {
			return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
		}
	}
}
