/*
 * Stand-in for the Unity engine's physics queries: axis-aligned BoxColliders in world space and
 * Physics.Raycast. Rigidbody only holds its values; nothing is simulated.
 */
using System;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 extents;
	}

	public class Collider : Behaviour
	{
		public virtual Bounds bounds
		{
			get { return new Bounds(); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		public override Bounds bounds
		{
			get { return new Bounds { extents = size / 2f }; }
		}
	}

	public enum CollisionDetectionMode
	{
		Discrete,
		Continuous
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		public bool detectCollisions = true;
		public CollisionDetectionMode collisionDetectionMode;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out RaycastHit hit, maxDistance);
		}

		// The nearest collider that the ray meets within the distance, leaving out any it starts inside.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			// Only BoxColliders are tested in this stub, whereas Unity's Raycast meets colliders
			// of every shape.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled)
				{
					continue;
				}
				// The box follows only its transform's position, neither rotated nor scaled with
				// it as in Unity.
				Vector3 min = box.transform.position + box.center - box.size / 2f;
				Vector3 max = min + box.size;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
				float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { min.x, min.y, min.z };
				float[] hi = { max.x, max.y, max.z };
				float near = float.MinValue;
				float far = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= o[i] > lo[i] && o[i] < hi[i];
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
						{
							far = float.MinValue;
						}
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i];
					float t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near >= 0f && near <= maxDistance && near < hit.distance)
				{
					hit.collider = box;
					hit.distance = near;
				}
			}
			return hit.collider != null;
		}
	}
}
