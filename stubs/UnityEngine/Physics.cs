// Stand-in for the Unity engine's physics, plain: box colliders as axis-aligned boxes from the
// transform, trigger enter/exit each frame, raycasts and overlap spheres by layer mask, and rigidbodies
// that take an impulse and fall under gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void Bounds (out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Bounds (out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 s = t.Scale, c = t.position + t.rotation * Vector3.Scale(s, center), h = Vector3.Scale(s, size) / 2f, e = Vector3.zero;
			foreach (Vector3 axis in new[] { new Vector3(h.x, 0, 0), new Vector3(0, h.y, 0), new Vector3(0, 0, h.z) })
			{
				Vector3 r = t.rotation * axis;
				e += new Vector3(Math.Abs(r.x), Math.Abs(r.y), Math.Abs(r.z));
			}
			min = c - e; max = c + e;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public void AddForce (Vector3 force, ForceMode mode)
		{
			// There is no mass here, so Force acts as it would on a body of mass 1; Unity divides
			// the force by the body's mass.
			velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders (IEnumerable<GameObject> objects)
		{
			var list = new List<Collider>();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
			return list;
		}

		static bool Overlap (Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		internal static void Step (List<GameObject> objects)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
				{
					Rigidbody rb = go.GetComponent<Rigidbody>();
					if (rb == null || rb.isKinematic) continue;
					if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
					go.transform.position += rb.velocity * Time.deltaTime;
				}
			List<Collider> cols = Colliders(objects);
			// Each box, root and body is worked out once a frame, not once a pair.
			int n = cols.Count;
			var min = new Vector3[n]; var max = new Vector3[n]; var root = new Transform[n]; var body = new bool[n];
			for (int i = 0; i < n; i++) { cols[i].Bounds(out min[i], out max[i]); root[i] = cols[i].transform.root; body[i] = Body(cols[i]) != null; }
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
					if (root[i] != root[j] && (body[i] || body[j]) && Overlap(min[i], max[i], min[j], max[j])) now.Add((cols[i], cols[j]));
			var before = touching;
			touching = now;
			foreach (var p in now) if (!before.Contains(p)) Send(p, "OnTriggerEnter");
			foreach (var p in before)
				if (!now.Contains(p) && p.Item1 && p.Item2 && cols.Contains(p.Item1) && cols.Contains(p.Item2)) Send(p, "OnTriggerExit");
		}

		// As in Unity, a pair only reports triggers when one of the two has a rigidbody (on itself or a parent).
		static Rigidbody Body (Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
			return null;
		}

		static void Send ((Collider, Collider) p, string message)
		{
			Deliver(p.Item1, p.Item2, message);
			Deliver(p.Item2, p.Item1, message);
		}

		static void Deliver (Collider self, Collider other, string message)
		{
			if (!self || !other || !self.gameObject.activeInHierarchy) return;
			self.gameObject.SendMessage(message, other);
			Rigidbody rb = Body(self);
			if (rb != null && rb.gameObject != self.gameObject) rb.gameObject.SendMessage(message, other);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Colliders(EngineHost.Objects))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				// tmin starts at 0, so an origin inside a box hits it at distance 0; Unity's
				// Raycast does not detect a collider that contains the ray's origin.
				float tmin = 0f, tmax = best;
				if (!Slab(origin.x, d.x, min.x, max.x, ref tmin, ref tmax) || !Slab(origin.y, d.y, min.y, max.y, ref tmin, ref tmax) || !Slab(origin.z, d.z, min.z, max.z, ref tmin, ref tmax)) continue;
				best = tmin;
				hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin };
			}
			return hitInfo.collider != null;
		}

		static bool Slab (float o, float d, float min, float max, ref float tmin, ref float tmax)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
			tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
			return tmin <= tmax;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask)
		{
			var list = new List<Collider>();
			foreach (Collider c in Colliders(EngineHost.Objects))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				Vector3 q = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				if ((q - position).sqrMagnitude <= radius * radius) list.Add(c);
			}
			return list.ToArray();
		}
	}
}
