// Stand-in for Unity's physics, plain: Rigidbody, the colliders, Collision, RaycastHit and Physics.
// Bodies keep velocity, forces change it, each fixed step moves them and gravity pulls them down
// onto the top of a solid collider under them. Triggers and collisions are sent by the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public float mass = 1f;
		public float drag;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		/// <summary>
		/// The velocity changes at once, scaled by Time.fixedDeltaTime, whereas Unity stores the
		/// force and applies it during the next physics step.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += f * dt / mass; break;
				case ForceMode.Acceleration: velocity += f * dt; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if (drag > 0) velocity *= Mathf.Clamp01(1f - drag * dt);
			Vector3 from = transform.position, to = from + velocity * dt;
			Collider own = GetComponent<Collider>();
			// A body with no solid collider switched on touches nothing: it falls through.
			if (velocity.y < 0 && own != null && own.enabled && !own.isTrigger)
			{
				float bottom = own != null ? own.bounds.min.y - from.y : 0f;
				Vector3 half = own != null ? own.bounds.extents : Vector3.zero;
				foreach (Collider c in Physics.Solids())
				{
					if (c.gameObject == gameObject || c.transform.IsChildOfStand(transform)) continue;
					Bounds b = c.bounds;
					float top = b.max.y;
					if (from.y + bottom >= top - 1e-4f && to.y + bottom <= top
						&& to.x + half.x >= b.min.x && to.x - half.x <= b.max.x && to.z + half.z >= b.min.z && to.z - half.z <= b.max.z)
					{ to.y = top - bottom; velocity.y = 0; break; }
				}
			}
			transform.position = to;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Bounds Local() { return new Bounds(Vector3.zero, Vector3.one); }
		public Bounds bounds
		{
			// Rotation is ignored, so the box only follows the collider's position and scale.
			// Unity's bounds is the world-space box around the rotated shape, which is larger for
			// a rotated collider.
			get { Bounds l = Local(); Vector3 s = transform.lossyScale; return new Bounds(transform.TransformPoint(l.center), Vector3.Scale(l.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)))); }
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds Local() { return new Bounds(center, size); }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		internal override Bounds Local() { return new Bounds(center, Vector3.one * radius * 2f); }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
		internal override Bounds Local() { Vector3 s = Vector3.one * radius * 2f; s[direction] = Math.Max(height, radius * 2f); return new Bounds(center, s); }
	}


	public class Collision
	{
		public Collider collider;
		public Collision(Collider other) { collider = other; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~4;
		public const int AllLayers = ~0;

		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.Live())
				if (g.activeInHierarchy) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Step(dt);
		}
		internal static IEnumerable<Collider> Solids() { return Colliders(AllLayers).Where(c => !c.isTrigger); }
		static IEnumerable<Collider> Colliders(int mask)
		{
			return Engine.Live().Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance; bool found = false;
			foreach (Collider c in Colliders(layerMask))
			{
				Bounds b = c.bounds;
				// As in Unity, a ray that starts inside a collider does not hit it (resting on a face is not inside).
				if (Inside(b, origin)) continue;
				float tmin = 0f, tmax = best;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) miss = true; continue; }
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin > best) continue;
				best = tmin; found = true;
				// The normal is the reversed ray direction, not the surface normal of the face
				// that was hit as in Unity.
				hit.collider = c; hit.distance = tmin; hit.point = origin + d * tmin; hit.normal = -d;
			}
			return found;
		}
		static bool Inside(Bounds b, Vector3 p)
		{
			const float e = 1e-3f;
			return p.x > b.min.x + e && p.x < b.max.x - e && p.y > b.min.y + e && p.y < b.max.y - e && p.z > b.min.z + e && p.z < b.max.z - e;
		}
	}

	internal static class TransformExt
	{
		internal static bool IsChildOfStand(this Transform t, Transform p) { for (; t != null; t = t.parent) if (t == p) return true; return false; }
	}
}
