// Stand-in for Unity's physics components (Rigidbody, colliders, joints, ConstantForce, Collision,
// ContactPoint, Physics, Physics2D). No solver: bodies are data; forces change velocity at once by
// ForceMode and mass; contacts are messages the host sends; raycasts test the colliders' bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum ForceMode2D { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}


	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public float maxAngularVelocity = 7f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }

		// One physics step's worth of a force, as the solver would apply it.
		static Vector3 Zmena(Vector3 f, ForceMode m, float hmotnost)
		{
			switch (m)
			{
				case ForceMode.Force: return f * Time.fixedDeltaTime / hmotnost;
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / hmotnost;
				default: return f;
			}
		}
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		/// <summary>
		/// Unlike Unity, which applies queued forces at the next physics step, the velocity changes
		/// at once here. Constraints are not applied either, so a body with FreezePosition still
		/// gains velocity on every axis.
		/// </summary>
		public void AddForce(Vector3 f, ForceMode m) { if (!isKinematic) velocity += Zmena(f, m, mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddRelativeForce(Vector3 f, ForceMode m) { AddForce(transform.TransformDirection(f), m); }
		public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
		/// <summary>
		/// Torque is divided by mass here, whereas Unity divides it by the inertia tensor. For
		/// example, a 2 kg body given an Impulse torque of (0, 0, 4) gains (0, 0, 2) rad/s, clamped
		/// to maxAngularVelocity.
		/// </summary>
		public void AddTorque(Vector3 t, ForceMode m) { if (!isKinematic) angularVelocity = Vector3.ClampMagnitude(angularVelocity + Zmena(t, m, mass), maxAngularVelocity); }
		public void AddRelativeTorque(Vector3 t) { AddTorque(transform.TransformDirection(t)); }
		public void AddRelativeTorque(Vector3 t, ForceMode m) { AddTorque(transform.TransformDirection(t), m); }
		public void AddForceAtPosition(Vector3 f, Vector3 p) { AddForceAtPosition(f, p, ForceMode.Force); }
		public void AddForceAtPosition(Vector3 f, Vector3 p, ForceMode m)
		{
			AddForce(f, m);
			AddTorque(Vector3.Cross(p - worldCenterOfMass, f), m);
		}
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
	}

	public enum PhysicMaterialCombine { Average, Multiply, Minimum, Maximum }
	public class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; public PhysicMaterialCombine frictionCombine, bounceCombine; }

	// The project's layers by name, in Unity's numbering (user layers from 8).
	public struct LayerMask
	{
		static readonly string[] mena = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "bike" };
		public static int NameToLayer(string n) { return Array.IndexOf(mena, n); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public PhysicMaterial sharedMaterial;
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
		protected virtual Bounds Miestne() { return new Bounds(Vector3.zero, Vector3.one); }
		// The world box round the local shape, through the transform.
		public Bounds bounds
		{
			// Unlike Unity, which gives an empty box for a disabled collider or an object inactive
			// in the hierarchy, the box is computed all the same.
			get
			{
				Bounds m = Miestne();
				Bounds b = new Bounds(transform.TransformPoint(m.min), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) != 0 ? m.max.x : m.min.x, (i & 2) != 0 ? m.max.y : m.min.y, (i & 4) != 0 ? m.max.z : m.min.z)));
				return b;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		protected override Bounds Miestne() { return new Bounds(center, size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// The sphere's box goes through the transform per axis, so an uneven scale stretches it,
		/// whereas in Unity the radius follows the largest scale axis.
		/// </summary>
		protected override Bounds Miestne() { return new Bounds(center, Vector3.one * radius * 2); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		protected override Bounds Miestne()
		{
			Vector3 s = Vector3.one * radius * 2;
			s[direction] = Math.Max(height, radius * 2);
			return new Bounds(center, s);
		}
	}

	/// <summary>
	/// A mesh collider keeps the base unit box whatever its mesh, where Unity bounds it by the
	/// mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public bool convex;
		public Mesh sharedMesh;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		protected virtual Vector2 Velkost() { return Vector2.one; }
		public Bounds bounds
		{
			// Rotation is ignored: the box is Velkost times lossyScale round the offset point,
			// with no depth. Unity bounds the rotated shape, and OverlapPoint inherits the same
			// difference.
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 v = Velkost();
				return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(v.x * s.x), Math.Abs(v.y * s.y), 0));
			}
		}
		public virtual bool OverlapPoint(Vector2 p) { Bounds b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		protected override Vector2 Velkost() { return size; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		protected override Vector2 Velkost() { return Vector2.one * radius * 2; }
		public override bool OverlapPoint(Vector2 p)
		{
			Vector3 s = transform.lossyScale;
			return Vector2.Distance(p, transform.TransformPoint(offset)) <= radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
		}
	}

	/// <summary>
	/// The forces are only stored; unlike Unity, nothing is added to a body at any step.
	/// </summary>
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
		public Vector3 relativeForce;
		public Vector3 torque;
		public Vector3 relativeTorque;
	}

	public struct JointSpring { public float spring; public float damper; public float targetPosition; }
	public struct JointLimits { public float min; public float max; public float bounciness; public float bounceMinVelocity; public float contactDistance; }
	public struct SoftJointLimit { public float limit; public float bounciness; public float contactDistance; }
	public struct SoftJointLimitSpring { public float spring; public float damper; }
	public struct JointDrive { public float positionSpring; public float positionDamper; public float maximumForce; }
	public enum ConfigurableJointMotion { Locked, Limited, Free }
	public enum JointProjectionMode { None, PositionAndRotation }

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 axis = Vector3.right;
		public bool autoConfigureConnectedAnchor = true;
		public float breakForce = float.PositiveInfinity;
		public float breakTorque = float.PositiveInfinity;
	}

	public class HingeJoint : Joint
	{
		public bool useSpring;
		public JointSpring spring;
		public bool useLimits;
		public JointLimits limits;
		// The angle of this body against the connected one round the joint's axis (z here).
		public float angle
		{
			get
			{
				float z = transform.eulerAngles.z - (connectedBody != null ? connectedBody.transform.eulerAngles.z : 0);
				return Mathf.DeltaAngle(0, z);
			}
		}
		public float velocity { get { Rigidbody r = GetComponent<Rigidbody>(); return r != null ? r.angularVelocity.z * Mathf.Rad2Deg : 0; } }
	}

	public class FixedJoint : Joint { }
	public class SpringJoint : Joint { public float spring, damper, minDistance, maxDistance; }

	public class ConfigurableJoint : Joint
	{
		public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
		public SoftJointLimit linearLimit, lowAngularXLimit, highAngularXLimit, angularYLimit, angularZLimit;
		public SoftJointLimitSpring linearLimitSpring;
		public JointDrive xDrive, yDrive, zDrive, angularXDrive, angularYZDrive, slerpDrive;
		public Vector3 targetPosition, targetVelocity, targetAngularVelocity, secondaryAxis = Vector3.up;
		public Quaternion targetRotation = Quaternion.identity;
		public bool configuredInWorldSpace, swapBodies;
		public JointProjectionMode projectionMode;
		public float projectionDistance = 0.1f, projectionAngle = 180f;
	}

	public struct ContactPoint
	{
		internal Vector3 bod, normala;
		internal Collider tento, iny;
		public Vector3 point { get { return bod; } }
		public Vector3 normal { get { return normala; } }
		public Collider otherCollider { get { return iny; } }
	}

	// What the other side of a contact looks like to the one that gets the message.
	public class Collision
	{
		internal Collider druhy;
		internal Vector3 rychlost;
		internal ContactPoint[] body = new ContactPoint[0];
		public Collider collider { get { return druhy; } }
		public GameObject gameObject { get { return druhy != null ? druhy.gameObject : null; } }
		public Transform transform { get { return druhy != null ? druhy.transform : null; } }
		public Rigidbody rigidbody { get { return druhy != null ? druhy.attachedRigidbody : null; } }
		public Vector3 relativeVelocity { get { return rychlost; } }
		public ContactPoint[] contacts { get { return body; } }
	}

	public struct RaycastHit
	{
		internal Collider kolider;
		internal float vzdialenost;
		internal Vector3 bod;
		public Collider collider { get { return kolider; } }
		public Transform transform { get { return kolider != null ? kolider.transform : null; } }
		public Rigidbody rigidbody { get { return kolider != null ? kolider.attachedRigidbody : null; } }
		public float distance { get { return vzdialenost; } }
		public Vector3 point { get { return bod; } }
	}

	public struct RaycastHit2D
	{
		internal Collider2D kolider;
		internal float vzdialenost;
		internal Vector2 bod;
		public Collider2D collider { get { return kolider; } }
		public Transform transform { get { return kolider != null ? kolider.transform : null; } }
		public float distance { get { return vzdialenost; } }
		public Vector2 point { get { return bod; } }
		public static implicit operator bool(RaycastHit2D h) { return h.kolider != null; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly List<KeyValuePair<Collider, Collider>> ignorovane = new List<KeyValuePair<Collider, Collider>>();
		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			ignorovane.RemoveAll(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
			if (ignore) ignorovane.Add(new KeyValuePair<Collider, Collider>(a, b));
		}
		public static bool GetIgnoreCollision(Collider a, Collider b) { return ignorovane.Exists(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a)); }

		/// <summary>
		/// Unlike Unity, a collider whose box holds the ray's origin is hit at distance 0, layers
		/// such as Ignore Raycast are not filtered out, and the hits come sorted by distance.
		/// </summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
		{
			List<RaycastHit> v = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float d;
				if (c.enabled && c.bounds.IntersectRay(ray, out d) && d <= maxDistance) v.Add(new RaycastHit { kolider = c, vzdialenost = d, bod = ray.GetPoint(d) });
			}
			v.Sort((a, b) => a.vzdialenost.CompareTo(b.vzdialenost));
			return v.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			RaycastHit[] v = RaycastAll(ray, maxDistance);
			hit = v.Length > 0 ? v[0] : default(RaycastHit);
			return v.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 dir, float maxDistance = float.PositiveInfinity) { return RaycastAll(new Ray(origin, dir), maxDistance).Length > 0; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		// A zero direction asks which colliders hold the point.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
		{
			List<RaycastHit2D> v = new List<RaycastHit2D>();
			// Disabled 2D colliders are not skipped here, unlike Unity.
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (direction.sqrMagnitude < 1e-12f)
				{
					if (c.OverlapPoint(origin)) v.Add(new RaycastHit2D { kolider = c, vzdialenost = 0, bod = origin });
					continue;
				}
				Bounds b = c.bounds;
				b.extents = new Vector3(b.extents.x, b.extents.y, 1);
				float d;
				if (b.IntersectRay(new Ray(new Vector3(origin.x, origin.y, b.center.z), direction), out d) && d <= distance)
					v.Add(new RaycastHit2D { kolider = c, vzdialenost = d, bod = origin + direction.normalized * d });
			}
			v.Sort((a, b) => a.vzdialenost.CompareTo(b.vzdialenost));
			return v.ToArray();
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
		{
			RaycastHit2D[] v = RaycastAll(origin, direction, distance);
			return v.Length > 0 ? v[0] : default(RaycastHit2D);
		}
	}
}
