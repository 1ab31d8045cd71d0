// Stand-in for the Unity 4 engine (not Unity): plain box physics. Colliders are boxes at their
// transform (rotation ignored); Engine.cs sends the contact messages, Rigidbody moves by velocity.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min, max;
		internal bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		internal virtual Bounds bounds { get { Vector3 p = transform.position; return new Bounds { min = p, max = p }; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				Vector3 mid = transform.position + Vector3.Scale(center, s);
				Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
				return new Bounds { min = mid - half, max = mid + half };
			}
		}
	}

	public class Collision { }

	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f; }

		internal void Step(float dt)
		{
			velocity += force / mass * dt;
			force = Vector3.zero;
			if (useGravity) velocity.y -= 9.81f * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest box on a layer in the mask that the ray meets within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			// Collider.enabled is not checked, so disabled boxes are still hit; Unity's raycasts
			// skip disabled colliders.
			foreach (Collider c in Engine.Objects.Where(o => (layerMask & (1 << o.layer)) != 0).SelectMany(o => o.GetComponents<Collider>()))
			{
				Bounds b = c.bounds;
				// Because near starts at 0, a ray starting inside a box hits it at distance 0,
				// whereas Unity does not report colliders that contain the origin.
				float near = 0, far = distance;
				if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far)
					|| !Slab(origin.z, d.z, b.min.z, b.max.z, ref near, ref far) || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { distance = near, collider = c };
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-7f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
