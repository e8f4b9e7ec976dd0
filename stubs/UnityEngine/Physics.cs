// Stand-in for the Unity engine: rigidbodies, axis-aligned box colliders, raycasts and collision
// messages, kept plain (no rotation of boxes, no friction or bounce).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		internal Vector3 force;
		internal Collider touching;

		public void AddForce(Vector3 f) { force = force + f; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>True when this box, moved to put its object at <paramref name="at"/>, overlaps the other.</summary>
		internal bool Overlaps(Vector3 at, BoxCollider other)
		{
			Vector3 d = at + center - (other.transform.position + other.center);
			return Mathf.Abs(d.x) < (size.x + other.size.x) / 2 && Mathf.Abs(d.y) < (size.y + other.size.y) / 2 && Mathf.Abs(d.z) < (size.z + other.size.z) / 2;
		}

		/// <summary>Slab test: the distance along the ray where it enters the box, or -1.</summary>
		internal float Enter(Vector3 origin, Vector3 dir)
		{
			Vector3 c = transform.position + center;
			float near = 0f, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > near) near = t1;
				if (t2 < far) far = t2;
				if (near > far) return -1f;
			}
			return near;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform;
	}

	public class Collision { }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static IEnumerable<BoxCollider> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider c in Colliders())
			{
				// A ray starting inside a box hits it at distance 0, where Unity ignores that box.
				float t = c.Enter(origin, dir);
				if (t < 0f || t > maxDistance || t >= best) continue;
				best = t;
				Rigidbody body = c.GetComponent<Rigidbody>();
				for (Transform p = c.transform.parent; body == null && p != null; p = p.parent) body = p.GetComponent<Rigidbody>();
				hitInfo = new RaycastHit { point = origin + dir * t, distance = t, collider = c, rigidbody = body, transform = body != null ? body.transform : c.transform };
			}
			return best < float.MaxValue;
		}

		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy).ToList())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null) continue;
				if (body.constraints == RigidbodyConstraints.FreezeAll) { body.force = Vector3.zero; continue; }
				if (body.useGravity) body.velocity = body.velocity + gravity * dt;
				body.velocity = body.velocity + body.force * dt;
				body.force = Vector3.zero;
				if (body.velocity.magnitude == 0f) continue;
				Vector3 next = go.transform.position + body.velocity * dt;
				BoxCollider own = go.GetComponent<BoxCollider>();
				BoxCollider hit = own == null ? null : Colliders().FirstOrDefault(c => c.transform.root != go.transform.root && own.Overlaps(next, c));
				if (hit == null) { go.transform.position = next; body.touching = null; continue; }
				// Comes to rest against what it meets: as far along the step as it goes without overlapping.
				float free = 0f, blocked = 1f;
				Vector3 from = go.transform.position;
				for (int i = 0; i < 20; i++)
				{
					float mid = (free + blocked) / 2f;
					if (own.Overlaps(from + (next - from) * mid, hit)) blocked = mid; else free = mid;
				}
				go.transform.position = from + (next - from) * free;
				body.velocity = Vector3.zero;
				if (hit == body.touching) continue;
				body.touching = hit;
				var collision = new Collision();
				// Only the moving body's scripts get OnCollisionEnter, and the Collision carries
				// no data. Unity also tells the other object and fills in contacts.
				foreach (Component c in go.components.ToList())
					if (c is MonoBehaviour b && Engine.Runs(b)) Engine.Call(b, "OnCollisionEnter", collision);
			}
		}
	}
}
