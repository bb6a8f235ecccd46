// Stand-in for Unity 4's physics, kept plain: axis-aligned boxes and spheres at the object's position
// and scale, no gravity and no collision response. Raycasts, sphere casts, trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;
		public static implicit operator int (LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask (int mask) { LayerMask m = new LayerMask(); m.m_Mask = mask; return m; }
		public static int NameToLayer (string layerName) { return ProjectSettings.Layer(layerName); }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public ContactPoint[] contacts { get; internal set; }
	}

	/// <summary>Velocity moves the object each frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>A force over one physics step on a body of unit mass.</summary>
		public void AddForce (float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}

		/// <summary>The shape in the world: a sphere when radius is not negative, else a box of half size extents.</summary>
		internal virtual void Shape (out Vector3 center, out Vector3 extents, out float radius)
		{
			center = transform.position;
			extents = Abs(transform.lossyScale) * 0.5f;
			radius = -1;
		}

		internal static Vector3 Abs (Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		internal static float MaxScale (Transform t) { Vector3 s = Abs(t.lossyScale); return Math.Max(s.x, Math.Max(s.y, s.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override void Shape (out Vector3 c, out Vector3 extents, out float radius)
		{
			c = transform.position;
			extents = Vector3.Scale(Abs(transform.lossyScale), size) * 0.5f;
			radius = -1;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override void Shape (out Vector3 c, out Vector3 extents, out float r)
		{
			c = transform.position;
			r = radius * MaxScale(transform);
			extents = new Vector3(r, r, r);
		}
	}

	/// <summary>Kept simple: an upright box of radius by height; velocity is its movement in the last frame.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 velocity { get; internal set; }

		/// <summary>
		/// Moves by the full motion with no collision test and returns nothing, while Unity's Move
		/// slides along colliders and returns CollisionFlags.
		/// </summary>
		public void Move (Vector3 motion) { transform.position += motion; }

		internal override void Shape (out Vector3 c, out Vector3 extents, out float r)
		{
			c = transform.position;
			Vector3 s = Abs(transform.lossyScale);
			extents = new Vector3(radius * s.x, height * 0.5f * s.y, radius * s.z);
			r = -1;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray.origin, ray.direction, 0, out hitInfo, distance, layerMask);
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(origin, direction, 0, out hitInfo, distance, layerMask);
		}
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(origin, direction, radius, out hitInfo, distance, layerMask);
		}

		static List<Collider> Colliders ()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Runtime.objects)
				if (go.activeInHierarchy && !go.m_Destroyed)
					foreach (Component c in go.m_Components)
						if (c is Collider && ((Collider)c).enabled && !c.m_Destroyed)
							all.Add((Collider)c);
			return all;
		}

		/// <summary>The nearest hit of a ray swelled by a radius, triggers included as in Unity.</summary>
		static bool Cast (Vector3 origin, Vector3 direction, float swell, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 center, extents;
				float radius, t;
				Vector3 normal;
				c.Shape(out center, out extents, out radius);
				bool hit = radius >= 0 ? RaySphere(origin, dir, center, radius + swell, out t, out normal)
					: RayBox(origin, dir, center, extents + new Vector3(swell, swell, swell), out t, out normal);
				if (hit && t <= best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { collider = c, point = origin + dir * t - normal * swell, normal = normal };
				}
			}
			return found;
		}

		static bool RaySphere (Vector3 o, Vector3 d, Vector3 center, float r, out float t, out Vector3 normal)
		{
			Vector3 m = o - center;
			float b = Vector3.Dot(m, d), c = m.sqrMagnitude - r * r, disc = b * b - c;
			t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			normal = (o + d * t - center).normalized;
			return disc >= 0 && c > 0 && t >= 0;
		}

		static bool RayBox (Vector3 o, Vector3 d, Vector3 center, Vector3 extents, out float t, out Vector3 normal)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				float lo = center[i] - extents[i] - o[i], hi = center[i] + extents[i] - o[i];
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (lo > 0 || hi < 0)
					{
						t = 0; normal = Vector3.zero;
						return false;
					}
					continue;
				}
				float t1 = lo / d[i], t2 = hi / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			t = near;
			normal = Vector3.zero;
			normal[axis] = d[axis] > 0 ? -1 : 1;
			return near <= far && near >= 0;
		}

		internal static bool Overlap (Collider a, Collider b, out Vector3 contact)
		{
			Vector3 ca, ea, cb, eb;
			float ra, rb;
			a.Shape(out ca, out ea, out ra);
			b.Shape(out cb, out eb, out rb);
			if (ra >= 0 && rb < 0)
				return Overlap(b, a, out contact);
			if (ra >= 0)
			{
				contact = ca + (cb - ca).normalized * ra;
				return Vector3.Distance(ca, cb) <= ra + rb;
			}
			contact = Vector3.Max(ca - ea, Vector3.Min(ca + ea, cb));
			if (rb >= 0)
				return Vector3.Distance(contact, cb) <= rb;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(ca[i] - cb[i]) > ea[i] + eb[i])
					return false;
			return true;
		}

		static bool Moves (Collider c)
		{
			return c is CharacterController || c.attachedRigidbody != null;
		}

		/// <summary>Each frame: trigger enter, stay and exit for pairs with a trigger and a mover; collision enter for solid pairs with a rigidbody.</summary>
		internal static void Contacts (HashSet<KeyValuePair<Collider, Collider>> touching)
		{
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Vector3 contact;
					if (a.gameObject == b.gameObject || !(Moves(a) || Moves(b)) || !Overlap(a, b, out contact))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && a.attachedRigidbody == null && b.attachedRigidbody == null)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool was = touching.Contains(pair);
					if (trigger)
						Runtime.SendPair(a, b, was ? "OnTriggerStay" : "OnTriggerEnter");
					else if (!was)
						Collide(a, b, contact);
				}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && pair.Key != null && pair.Value != null && (pair.Key.isTrigger || pair.Value.isTrigger))
					Runtime.SendPair(pair.Key, pair.Value, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>
		/// Collision enter is the only collision message sent here; Unity also sends
		/// OnCollisionStay while solid colliders keep touching and OnCollisionExit when they part.
		/// </summary>
		static void Collide (Collider a, Collider b, Vector3 contact)
		{
			Runtime.SendCollision(a, new Collision { contacts = new ContactPoint[] { new ContactPoint { point = contact } } });
			Runtime.SendCollision(b, new Collision { contacts = new ContactPoint[] { new ContactPoint { point = contact } } });
		}
	}
}
