// Stand-in for Unity's engine (UnityEngine), which no registry serves: plain physics. Colliders are spheres
// or boxes at their transforms; queries test those shapes; triggers fire when two colliders begin or stop
// overlapping (one of them with a rigidbody, as Unity asks); mouse events go to the object under the cursor.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		public Bounds bounds { get { Vector3 lo, hi; Box(out lo, out hi); return new Bounds((lo + hi) * 0.5f, hi - lo); } }

		internal virtual bool IsSphere { get { return false; } }
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual float Radius { get { return 0.5f; } }
		/// <summary>The world box that holds the shape.</summary>
		internal virtual void Box(out Vector3 lo, out Vector3 hi)
		{
			Vector3 c = Center, e = new Vector3(Radius, Radius, Radius);
			lo = c - e; hi = c + e;
		}
		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 lo, hi;
			Box(out lo, out hi);
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}
		internal static float MaxAbs(Vector3 s) { return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override bool IsSphere { get { return true; } }
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override float Radius { get { return radius * MaxAbs(transform.lossyScale); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		/// <summary>
		/// Queries and overlaps use the axis-aligned box that encloses the rotated box, so a
		/// rotated BoxCollider reaches farther than in Unity, which tests the oriented box.
		/// Example: a unit cube turned 45° about y has half-extent 0.354 + 0.354 = 0.707 on x and
		/// z, a span of about 1.41.
		/// </summary>
		internal override void Box(out Vector3 lo, out Vector3 hi)
		{
			Vector3 h = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			Quaternion q = transform.rotation;
			Vector3 ax = q * new Vector3(h.x, 0, 0), ay = q * new Vector3(0, h.y, 0), az = q * new Vector3(0, 0, h.z);
			Vector3 e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y),
				Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			Vector3 c = Center;
			lo = c - e; hi = c + e;
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override void Box(out Vector3 lo, out Vector3 hi)
		{
			Vector3 s = transform.lossyScale;
			// The capsule is always an upright axis-aligned box along y, ignoring rotation and its
			// rounded ends. Unity's CapsuleCollider has a direction setting and a true capsule
			// shape.
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z)), h = Mathf.Max(height * Mathf.Abs(s.y) * 0.5f, r);
			Vector3 c = Center;
			lo = c - new Vector3(r, h, r); hi = c + new Vector3(r, h, r);
		}
	}

	public class MeshCollider : Collider
	{
		public bool convex;
		internal override void Box(out Vector3 lo, out Vector3 hi)
		{
			// No mesh is read here. The shape is a unit box scaled by lossyScale at the
			// transform's position, ignoring rotation, whereas Unity's MeshCollider uses its mesh.
			Vector3 e = transform.lossyScale * 0.5f;
			e = new Vector3(Mathf.Abs(e.x), Mathf.Abs(e.y), Mathf.Abs(e.z));
			lo = transform.position - e; hi = transform.position + e;
		}
	}

	public class PhysicMaterial : Object { }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion q) { transform.rotation = q; }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Changes velocity at once. Unity accumulates forces and applies them during the next
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = ~0;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static GameObject hovered, forcedHover;

		internal static void Reset() { touching.Clear(); hovered = forcedHover = null; }
		internal static void Forget(GameObject go)
		{
			touching.RemoveWhere(p => p.Key.gameObject == (object)go || p.Value.gameObject == (object)go || !Object.Alive(p.Key) || !Object.Alive(p.Value));
		}

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) all.Add((Collider)c);
			return all;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a.IsSphere && b.IsSphere)
			{
				float r = a.Radius + b.Radius;
				return (a.Center - b.Center).sqrMagnitude <= r * r;
			}
			if (a.IsSphere || b.IsSphere)
			{
				Collider s = a.IsSphere ? a : b, o = a.IsSphere ? b : a;
				return (o.ClosestPointOnBounds(s.Center) - s.Center).sqrMagnitude <= s.Radius * s.Radius;
			}
			Vector3 alo, ahi, blo, bhi;
			a.Box(out alo, out ahi); b.Box(out blo, out bhi);
			return alo.x <= bhi.x && ahi.x >= blo.x && alo.y <= bhi.y && ahi.y >= blo.y && alo.z <= bhi.z && ahi.z >= blo.z;
		}

		static void Message(Collider self, string name, Collider other)
		{
			Engine.Send(self.gameObject, name, other, true);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, name, other, true);
		}

		/// <summary>One physics step: moving bodies, then trigger enter, stay and exit messages.</summary>
		internal static void Step(float dt)
		{
			List<Collider> all = Colliders();
			foreach (Collider c in all)
			{
				Rigidbody rb = c.GetComponent<Rigidbody>();
				if (rb != null && !rb.isKinematic && rb.velocity != Vector3.zero)
				{
					// Bodies move only by their velocity, reduced by linear drag. Gravity is never
					// added even when useGravity is set, and solid colliders get no contact
					// response, unlike Unity.
					rb.position += rb.velocity * dt;
					rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			HashSet<Collider> seen = new HashSet<Collider>();
			foreach (Collider a in all)
			{
				Rigidbody ra = a.attachedRigidbody;
				if (ra == null) continue;
				seen.Add(a);
				foreach (Collider b in all)
				{
					// Only pairs that include a trigger are gathered, so OnTrigger messages are
					// sent but no OnCollisionEnter, Stay or Exit ever is, unlike Unity for two
					// solid colliders with a rigidbody.
					if (a == b || (seen.Contains(b) && b.attachedRigidbody != null) || (!a.isTrigger && !b.isTrigger)) continue;
					if (b.attachedRigidbody == ra) continue;
					if (!Overlap(a, b)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					if (touching.Contains(new KeyValuePair<Collider, Collider>(b, a))) pair = new KeyValuePair<Collider, Collider>(b, a);
					now.Add(pair);
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in now)
			{
				string msg = touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
				if (!Object.Alive(p.Key) || !Object.Alive(p.Value)) continue;
				Message(p.Key, msg, p.Value);
				if (Object.Alive(p.Key) && Object.Alive(p.Value)) Message(p.Value, msg, p.Key);
			}
			foreach (KeyValuePair<Collider, Collider> p in touching)
				if (!now.Contains(p) && Object.Alive(p.Key) && Object.Alive(p.Value))
				{
					Message(p.Key, "OnTriggerExit", p.Value);
					Message(p.Value, "OnTriggerExit", p.Key);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		// ---- queries ----
		static bool RayHit(Collider c, Vector3 o, Vector3 d, float max, float grow, out float t, out Vector3 normal)
		{
			t = 0; normal = Vector3.up;
			if (c.IsSphere)
			{
				float r = c.Radius + grow;
				Vector3 m = o - c.Center;
				float b = Vector3.Dot(m, d), cc = m.sqrMagnitude - r * r;
				if (cc <= 0f) return false;
				float disc = b * b - cc;
				if (b > 0f || disc < 0f) return false;
				t = -b - Mathf.Sqrt(disc);
				normal = (o + d * t - c.Center).normalized;
				return t <= max;
			}
			Vector3 lo, hi;
			c.Box(out lo, out hi);
			Vector3 g = new Vector3(grow, grow, grow);
			lo -= g; hi += g;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmin < 0f) return false;
			t = tmin;
			normal = Vector3.zero;
			normal[axis] = d[axis] > 0 ? -1f : 1f;
			return t <= max;
		}

		static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float distance, int mask, float radius)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				if ((mask & (1 << c.gameObject.layer)) == 0) continue;
				float t; Vector3 n;
				if (RayHit(c, origin, d, distance, radius, out t, out n))
					hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t, normal = n });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			List<RaycastHit> hits = Cast(origin, direction, distance, layerMask, 0f);
			hit = hits.Count > 0 ? hits[0] : default(RaycastHit);
			return hits.Count > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return Cast(origin, direction, distance, layerMask, 0f).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(origin, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray.origin, ray.direction, distance); }
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			return Cast(origin, direction, distance, layerMask, radius).ToArray();
		}
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance) { return SphereCastAll(origin, radius, direction, distance, DefaultRaycastLayers); }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 p = c.IsSphere ? c.Center : c.ClosestPointOnBounds(position);
				float r = radius + (c.IsSphere ? c.Radius : 0f);
				if ((p - position).sqrMagnitude <= r * r) found.Add(c);
			}
			return found.ToArray();
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }

		// ---- the mouse over world objects ----
		/// <summary>Aims the mouse at a world object: it gets the mouse events until the mouse moves elsewhere.</summary>
		public static void HostClickOn(GameObject go)
		{
			Camera cam = Camera.main;
			if (cam != null) Input.HostMouse(cam.WorldToScreenPoint(go.transform.position));
			forcedHover = go;
			Input.HostPress(KeyCode.Mouse0);
		}
		internal static void MouseMoved() { forcedHover = null; }

		internal static void MouseEvents()
		{
			GameObject now = null;
			if (Object.Alive(forcedHover) && forcedHover.activeInHierarchy) now = forcedHover;
			else
			{
				Camera cam = Camera.main;
				RaycastHit hit;
				if (cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) now = hit.collider.gameObject;
			}
			if (Object.Alive(hovered) && hovered != now) Engine.Send(hovered, "OnMouseExit", null, false);
			if (now != null)
			{
				if (hovered != now) Engine.Send(now, "OnMouseEnter", null, false);
				Engine.Send(now, "OnMouseOver", null, false);
				if (Input.GetMouseButtonDown(0)) Engine.Send(now, "OnMouseDown", null, false);
				if (Input.GetMouseButtonUp(0)) Engine.Send(now, "OnMouseUp", null, false);
			}
			hovered = now;
		}
	}
}
