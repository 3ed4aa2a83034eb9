// A plain stand-in for the Unity engine, which is not rebuilt here: colliders seen as boxes,
// raycasts, and the trigger and collision messages of overlapping boxes. Nothing moves a body:
// there are no dynamics and no wheel physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass, velocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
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
					if (t.GetComponent<Rigidbody>() is Rigidbody r)
						return r;
				return null;
			}
		}

		/// <summary>The box that the collider is seen as, in its object's own space.</summary>
		internal virtual bool Box(out Vector3 center, out Vector3 size)
		{
			center = size = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Box(out Vector3 center, out Vector3 size)
		{
			center = this.center;
			size = this.size;
			return true;
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 center;

		public bool isGrounded
		{
			// Unity sets isGrounded from the collisions of the last Move. Here it is a downward
			// ray from the object's position, half the height long, that ignores this controller.
			get { return Physics.Raycast(new Ray(transform.position, Vector3.down), out RaycastHit hit, height / 2, this); }
		}

		/// <summary>
		/// The motion is applied in full, passing through any collider, whereas Unity's Move stops
		/// against them.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }

		internal override bool Box(out Vector3 center, out Vector3 size)
		{
			center = this.center;
			size = new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
			return true;
		}
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque;
		/// <summary>
		/// Unity reports the wheel's turning speed, but here it is always 0, and nothing in this
		/// stub acts on the torques or the steer angle.
		/// </summary>
		public float rpm { get { return 0; } }
	}

	public struct WheelHit { }

	public struct SoftJointLimit
	{
		public float limit { get; set; }
	}

	public class CharacterJoint : Component
	{
		public Vector3 anchor, axis, swingAxis;
		public Rigidbody connectedBody;
		public bool autoConfigureConnectedAnchor;
		public SoftJointLimit highTwistLimit, lowTwistLimit, swing1Limit;
	}

	public struct ContactPoint
	{
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Raycast(ray, out hitInfo, maxDistance, null);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, null);
		}

		internal static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, Collider ignore)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider c in Colliders())
			{
				if (c == ignore || !Enter(c, ray, out float t) || t > nearest)
					continue;
				nearest = t;
				hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider != null;
		}

		/// <summary>The distance at which the ray enters the box, tested in the box's own space; a ray that starts inside does not.</summary>
		static bool Enter(Collider c, Ray ray, out float enter)
		{
			c.Box(out Vector3 center, out Vector3 size);
			Transform t = c.transform;
			Vector3 o = t.InverseTransformPoint(ray.origin) - center;
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float half = (i == 0 ? size.x : i == 1 ? size.y : size.z) / 2;
				if (Math.Abs(di) < 1e-9f)
				{
					if (oi < -half || oi > half)
						far = float.NegativeInfinity;
					continue;
				}
				float t1 = (-half - oi) / di, t2 = (half - oi) / di;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return near <= far && near >= 0;
		}

		static List<Collider> Colliders()
		{
			return Player.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>())
				.Where(c => c.enabled && (c is BoxCollider || c is CharacterController)).ToList();
		}

		static void Bounds(Collider c, out Vector3 min, out Vector3 max)
		{
			c.Box(out Vector3 center, out Vector3 size);
			min = Vector3.one * float.PositiveInfinity;
			max = Vector3.one * float.NegativeInfinity;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = c.transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
				max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
			}
		}

		static bool Moves(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null)
					return true;
			return false;
		}

		/// <summary>Sends the trigger and collision messages of the boxes that overlap now, began to, or stopped.</summary>
		internal static void Step()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) || !(Moves(a) || Moves(b)))
						continue;
					Bounds(a, out Vector3 amin, out Vector3 amax);
					Bounds(b, out Vector3 bmin, out Vector3 bmax);
					// Overlap is tested on world-axis boxes around each collider's corners, so
					// rotated boxes touch sooner than Unity's real shapes would.
					if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z)
						now.Add((a, b));
				}
			foreach (var pair in now)
				Notify(pair.Item1, pair.Item2, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList())
				Notify(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Notify(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			// Unity reports the real contacts, but the single contact point here is always the
			// midpoint between the two objects' positions.
			Vector3 point = (a.transform.position + b.transform.position) / 2;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				object message = trigger ? (object)other : new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other, point = point } } };
				string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
				self.gameObject.SendMessage(name, message);
				Rigidbody body = self.attachedRigidbody;
				if (body != null && body.gameObject != self.gameObject)
					body.gameObject.SendMessage(name, message);
			}
		}

		internal static void Reset() { touching.Clear(); }
	}
}
