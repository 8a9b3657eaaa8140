// Stand-in for the engine's physics: plain bodies with gravity, forces and spin, axis-aligned box colliders,
// resting on what lies under a body, trigger messages and sphere queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		/// <summary>Radians per second.</summary>
		public Vector3 angularVelocity;
		Vector3 m_force;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { m_force = m_force + force; }

		internal void Step(float dt, List<Physics.Box> boxes)
		{
			Vector3 v = velocity + m_force * (dt / mass);
			m_force = Vector3.zero;
			if (useGravity) v.y -= 9.81f * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			Collider own = GetComponent<Collider>();
			Vector3 min, max;
			float oldBottom = 0;
			if (own != null) { own.Bounds(out min, out max); oldBottom = min.y; }
			transform.position = transform.position + v * dt;
			// Only a body moving down is resolved, and only against box tops it was above at the
			// start of the step. Sideways and upward overlaps pass through, where the engine would
			// block them.
			if (own != null && v.y <= 0)
			{
				own.Bounds(out min, out max);
				foreach (Physics.Box b in boxes.Where(b => !b.collider.isTrigger && b.body != this))
				{
					Vector3 cMin = b.min, cMax = b.max;
					if (cMax.y <= oldBottom + 1e-4f && cMax.y > min.y && cMin.x < max.x && cMax.x > min.x && cMin.z < max.z && cMax.z > min.z)
					{
						transform.position = transform.position + new Vector3(0, cMax.y - min.y, 0);
						min.y = cMax.y;
						v.y = 0;
						// Ground friction: what slides along the top loses 5 times its speed each second.
						float keep = Math.Max(0, 1 - 5 * dt);
						v.x *= keep;
						v.z *= keep;
					}
				}
			}
			velocity = v;
			// Rotation is held still only when all three rotation axes are frozen; a partial
			// freeze is ignored. This step never damps spin, unlike the engine's per-axis freeze
			// and angular drag.
			if ((constraints & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation && angularVelocity.sqrMagnitude > 0)
				rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * 180 / (float)Math.PI, angularVelocity) * rotation;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				Rigidbody body = null;
				for (Transform t = transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
				return body;
			}
		}

		/// <summary>The world box's corners.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = Vector3.Scale(Size, transform.lossyScale) / 2, center = transform.TransformPoint(Center);
			Vector3 extent = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = center - extent;
			max = center + extent;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	/// <summary>A unit box.</summary>
	public class MeshCollider : Collider
	{
	}

	public class Collider2D : Component
	{
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> s_touching = new HashSet<Tuple<Collider, Collider>>();

		internal static IEnumerable<Collider> Colliders()
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.m_components.OfType<Collider>()).Where(c => !c.m_destroyed);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, position) <= radius).ToArray();
		}

		static float Distance(Collider c, Vector3 p)
		{
			Vector3 min, max;
			c.Bounds(out min, out max);
			Vector3 q = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
			return Vector3.Distance(p, q);
		}

		/// <summary>A collider's world box and body, read once a step.</summary>
		internal class Box
		{
			public Collider collider;
			public Rigidbody body;
			public Vector3 min, max;
			public Box(Collider c) { collider = c; body = c.attachedRigidbody; c.Bounds(out min, out max); }
		}

		internal static void Step(float dt)
		{
			List<Box> boxes = Colliders().Select(c => new Box(c)).ToList();
			foreach (Rigidbody body in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null && !r.isKinematic).ToList())
				body.Step(dt, boxes);

			boxes = boxes.Select(b => b.body == null ? b : new Box(b.collider)).ToList();
			HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
			foreach (Box a in boxes.Where(b => b.body != null))
				foreach (Box b in boxes)
				{
					// Pairs where neither collider is a trigger are skipped, so OnCollisionEnter
					// is never sent. Only OnTriggerEnter is sent, on first overlap, with no stay
					// or exit messages as the engine has.
					if (b == a || (!a.collider.isTrigger && !b.collider.isTrigger) || b.body == a.body) continue;
					if (a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.y >= b.max.y || b.min.y >= a.max.y || a.min.z >= b.max.z || b.min.z >= a.max.z) continue;
					Tuple<Collider, Collider> pair = a.collider.GetHashCode() < b.collider.GetHashCode() ? Tuple.Create(a.collider, b.collider) : Tuple.Create(b.collider, a.collider);
					if (!touching.Add(pair) || s_touching.Contains(pair)) continue;
					Tell(a.collider.gameObject, b.collider);
					Tell(b.collider.gameObject, a.collider);
				}
			s_touching = touching;
		}

		/// <summary>Trigger messages reach disabled behaviours too, as in the engine.</summary>
		static void Tell(GameObject go, Collider other)
		{
			foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToList())
				if (!b.m_destroyed) Engine.Send(b, "OnTriggerEnter", other);
		}
	}
}
