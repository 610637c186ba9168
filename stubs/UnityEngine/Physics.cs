// Stand-in for Unity's physics (Unity cannot be had here): plain sphere colliders and triggers,
// rigidbodies with mass and drag and no gravity, contact messages and the queries the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1, drag;
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force = force + f; }
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.TransformDirection(new Vector3(x, y, z))); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 d = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float falloff = 1 - Mathf.Clamp01(Vector3.Distance(transform.position, explosionPosition) / explosionRadius);
			AddForce(d.normalized * explosionForce * falloff);
		}
	}

	// A sphere of the given radius around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		internal Vector3 previous;

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return d.magnitude <= radius ? p : transform.position + d.normalized * radius;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
			ignored.Add(new KeyValuePair<Collider, Collider>(b, a));
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Collider) list.Add((Collider)c);
			return list;
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = Colliders();
			foreach (Collider c in colliders) c.previous = c.transform.position;
			foreach (GameObject g in Engine.objects.ToArray())
			{
				Rigidbody r = g.activeInHierarchy ? g.rigidbody : null;
				if (!r) continue;
				r.velocity = (r.velocity + r.force / r.mass * dt) * Mathf.Clamp01(1 - r.drag * dt);
				r.force = Vector3.zero;
				r.transform.position = r.transform.position + r.velocity * dt;
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					if ((!a.rigidbody && !b.rigidbody) || ignored.Contains(pair)) continue;
					// The relative path of this step, so a fast body does not pass through.
					Vector3 from = a.previous - b.previous, to = a.transform.position - b.transform.position;
					if (SegmentDistance(Vector3.zero, from, to) >= a.radius + b.radius) continue;
					now.Add(pair);
					// A pair already touching last step sends nothing, and only enter messages
					// exist here. Unity also sends Stay each step and Exit on separation.
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(new List<GameObject> { a.gameObject }, "", "OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						Engine.Send(new List<GameObject> { b.gameObject }, "", "OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						// Contacts only send messages and apply no impulse or separation, so
						// bodies pass through each other, unlike in Unity's solver.
						Contact(a, b);
						Contact(b, a);
					}
				}
			touching = now;
		}

		static Vector3 Velocity(Collider c) { return c.rigidbody ? c.rigidbody.velocity : Vector3.zero; }

		static void Contact(Collider self, Collider other)
		{
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			Collision collision = new Collision();
			collision.collider = other;
			collision.relativeVelocity = Velocity(self) - Velocity(other);
			collision.contacts = new ContactPoint[] { new ContactPoint { point = other.transform.position + normal * other.radius, normal = normal } };
			Engine.Send(new List<GameObject> { self.gameObject }, "", "OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
		}

		static float SegmentDistance(Vector3 p, Vector3 a, Vector3 b)
		{
			Vector3 ab = b - a;
			float len = Vector3.Dot(ab, ab);
			float t = len < 1e-10f ? 0 : Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
			return Vector3.Distance(p, a + ab * t);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		// Every collider that the ray meets within distance, nearest first; one that holds the origin is not met.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders())
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), q = Vector3.Dot(oc, oc) - c.radius * c.radius, disc = b * b - q;
				if (q <= 0 || disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > distance) continue;
				hits.Add(new RaycastHit { collider = c, distance = t });
			}
			// Unity does not promise any order for RaycastAll.
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits.ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			RaycastHit[] hits = RaycastAll(start, end - start, Vector3.Distance(start, end));
			hit = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}
	}
}
