// Stand-in of Unity's physics: sphere colliders, rigidbodies that move by their velocity, trigger and
// collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Every collider here is a sphere of this radius, unlike Unity, where only SphereCollider
		/// has one.
		/// </summary>
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static Collider[] Colliders()
		{
			return Host.Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
		}

		internal static void Step(float deltaTime, HashSet<(Collider, Collider)> contacts)
		{
			foreach (Rigidbody body in Host.Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			Collider[] all = Colliders();
			contacts.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !a || !b) continue;
					bool touching = Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
					bool trigger = a.isTrigger || b.isTrigger;
					// No Rigidbody is needed here, and OnCollisionStay and OnCollisionExit are
					// never sent, unlike Unity.
					if (touching && contacts.Add((a, b)))
					{
						if (trigger) Both(a, b, "OnTriggerEnter", x => x);
						else Both(a, b, "OnCollisionEnter", x => new Collision(x));
					}
					else if (touching && trigger) Both(a, b, "OnTriggerStay", x => x);
					else if (!touching && contacts.Remove((a, b)) && trigger) Both(a, b, "OnTriggerExit", x => x);
				}
		}

		static void Both(Collider a, Collider b, string message, System.Func<Collider, object> arg)
		{
			if (a.gameObject.activeInHierarchy && b) a.gameObject.SendMessage(message, arg(b));
			if (b.gameObject.activeInHierarchy && a) b.gameObject.SendMessage(message, arg(a));
		}
	}
}
