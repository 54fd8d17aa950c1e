// Stand-in for the Unity engine's physics, plain: colliders are boxes (BoxCollider center and size,
// else the transform's scale; a CharacterController its height and radius). Each fixed step moves
// the rigidbodies and compares the enabled colliders: overlapping pairs with a trigger, a rigidbody
// or a CharacterController on one side get OnTriggerEnter/Stay/Exit or OnCollisionEnter on both
// sides. Raycast tests rays against the boxes; CharacterController.Move stops on a collider's top.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;

		/// <summary>The box in local space, before the transform's scale.</summary>
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

		/// <summary>The world-space box that holds the rotated, scaled local box.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds l = LocalBox;
				Transform t = transform;
				Vector3 p = t.position, s = t.lossyScale;
				Quaternion r = t.rotation;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = l.center + Vector3.Scale(l.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 w = p + r * Vector3.Scale(s, c);
					min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
					max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		/// <summary>The rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal bool HasBody { get { return this is CharacterController || attachedRigidbody != null; } }

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			m_Enabled = ((Collider)source).m_Enabled;
			isTrigger = ((Collider)source).isTrigger;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			center = ((BoxCollider)source).center;
			size = ((BoxCollider)source).size;
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public float height = 2f, radius = 0.5f;
		public Vector3 center;
		bool grounded;
		Vector3 m_Velocity;

		public bool isGrounded { get { return grounded; } }
		public Vector3 velocity { get { return m_Velocity; } }

		internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }

		/// <summary>Moves the transform; stops on the top of a solid collider (one its feet are at most
		/// the engine's default skin width, 0.08, below) and sets isGrounded.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			float bottom = bounds.min.y;
			transform.position = start + motion;
			grounded = false;
			CollisionFlags flags = CollisionFlags.None;
			// Only downward or level moves are checked, and only against tops, so walls and
			// ceilings never stop the controller and Sides or Above never come back; Unity's
			// CharacterController collides on all sides.
			if (motion.y <= 0f)
			{
				Bounds me = bounds;
				float top = Physics.Floor(this, me, bottom, 0.08f, c => c.transform.IsChildOf(transform));
				if (top > float.MinValue)
				{
					transform.position = transform.position + new Vector3(0f, top - me.min.y, 0f);
					grounded = true;
					flags = CollisionFlags.Below;
				}
			}
			m_Velocity = Time.deltaTime > 0f ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			return flags;
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			CharacterController c = (CharacterController)source;
			height = c.height; radius = c.radius; center = c.center;
		}
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true, isKinematic, freezeRotation;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (dt / mass); break;
				case ForceMode.Acceleration: velocity += force * dt; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }

		internal void Integrate(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			Collider own = gameObject.GetComponent<Collider>();
			float bottom = own != null ? own.bounds.min.y : 0f;
			transform.position = transform.position + velocity * dt;
			if (own == null || own.isTrigger || velocity.y > 0f) return;
			Bounds me = own.bounds;
			float top = Physics.Floor(own, me, bottom, 0.05f, c => c.attachedRigidbody == this);
			if (top > float.MinValue)
			{
				transform.position = transform.position + new Vector3(0f, top - me.min.y, 0f);
				velocity = new Vector3(velocity.x, 0f, velocity.z);
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			Rigidbody r = (Rigidbody)source;
			velocity = r.velocity; mass = r.mass;
			useGravity = r.useGravity; isKinematic = r.isKinematic; freezeRotation = r.freezeRotation;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { ignored.Clear(); touching.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

		internal static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
			return list;
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}
		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)); }

		/// <summary>The highest top of a solid collider that overlaps the box and that a body whose
		/// bottom stood at that height may land on (its top at most skin above it), the body's own
		/// parts left out; float.MinValue when there is none.</summary>
		internal static float Floor(Collider self, Bounds box, float bottom, float skin, Func<Collider, bool> part)
		{
			float top = float.MinValue;
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger || c == self || part(c) || Ignored(self, c)) continue;
				Bounds b = c.bounds;
				if (box.Intersects(b) && bottom >= b.max.y - skin) top = Math.Max(top, b.max.y);
			}
			return top;
		}

		/// <summary>One fixed step: rigidbodies move, then contacts are compared with the last step's.</summary>
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
				{
					Rigidbody r = go.GetComponent<Rigidbody>();
					if (r != null) r.Integrate(dt);
				}
			List<Collider> all = Colliders();
			Bounds[] boxes = all.ConvertAll(c => c.bounds).ToArray();
			bool[] bodies = all.ConvertAll(c => c.HasBody).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// A trigger pairs with any enabled collider here, even when neither side has a
					// rigidbody or CharacterController; Unity sends no trigger messages between
					// two static colliders.
					if (!(a.isTrigger || b.isTrigger || bodies[i] || bodies[j]) || !boxes[i].Intersects(boxes[j])) continue;
					if (a.gameObject == b.gameObject || Ignored(a, b)) continue;
					Rigidbody ra = a.attachedRigidbody;
					if (ra != null && ra == b.attachedRigidbody) continue;
					now.Add((a, b));
				}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach (var p in now)
			{
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				bool entered = !before.Contains(p);
				if (trigger) Both(p, entered ? "OnTriggerEnter" : "OnTriggerStay");
				else if (entered) Collide(p.Item1, p.Item2);
			}
			foreach (var p in before)
				if (!now.Contains(p) && p.Item1 && p.Item2 && p.Item1.enabled && p.Item2.enabled && (p.Item1.isTrigger || p.Item2.isTrigger))
					Both(p, "OnTriggerExit");
		}

		static void Both((Collider, Collider) p, string message)
		{
			if (p.Item1 && p.Item2) p.Item1.gameObject.SendMessage(message, p.Item2, SendMessageOptions.DontRequireReceiver);
			if (p.Item1 && p.Item2) p.Item2.gameObject.SendMessage(message, p.Item1, SendMessageOptions.DontRequireReceiver);
		}

		static void Collide(Collider a, Collider b)
		{
			a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
			if (a && b) b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box the ray enters within the distance; a box holding the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				float t;
				if (!Enter(b, origin, d, out t) || t > best) continue;
				best = t;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return found;
		}

		static bool Enter(Bounds b, Vector3 o, Vector3 d, out float t)
		{
			float tmin = 0f, tmax = float.MaxValue;
			t = 0f;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				if (os[i] < mins[i] || os[i] > maxs[i]) inside = false;
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			if (inside) return false;
			t = tmin;
			return true;
		}
	}
}
