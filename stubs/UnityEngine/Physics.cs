// Stand-in for the Unity engine's physics and cameras: no physics engine, only what the scripts call.
// Colliders are boxes along the world axes; Scene moves rigidbodies and sends the contacts each frame.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		Vector3 min => transform.position + center - size * 0.5f;
		Vector3 max => transform.position + center + size * 0.5f;

		internal bool Overlaps(Collider other)
		{
			Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
			for (int i = 0; i < 3; i++)
				if (lo[i] >= otherHi[i] || otherLo[i] >= hi[i]) return false;
			return true;
		}

		internal float? Entry(Ray ray)
		{
			Vector3 lo = min, hi = max;
			if (Enumerable.Range(0, 3).All(i => lo[i] <= ray.origin[i] && ray.origin[i] <= hi[i])) return null;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float t1 = (lo[i] - ray.origin[i]) / ray.direction[i], t2 = (hi[i] - ray.origin[i]) / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return null;
			}
			return near;
		}
	}

	public class CapsuleCollider : Collider
	{
		public int direction;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// Moves at once, where Unity applies MovePosition at the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) => this.position = position;

		// One default physics step (0.02 s) of the force on a mass of 1.
		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;

		/// <summary>
		/// Moves by velocity alone. No gravity is applied, whatever useGravity says, and contacts
		/// never stop or bounce a body, unlike Unity's physics.
		/// </summary>
		internal void Step(float deltaTime)
		{
			Vector3 p = position;
			for (int i = 0; i < 3; i++)
				if (((int)constraints & (2 << i)) == 0) p[i] += velocity[i] * deltaTime;
			position = p;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Scene.Active<Collider>())
			{
				float? d = c.Entry(ray);
				if (d < nearest) { nearest = d.Value; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}
	}

	// A perspective view of 60 degrees with the screen's aspect, along its transform's forward.
	public class Camera : Behaviour
	{
		static readonly float tanHalfView = MathF.Tan(MathF.PI / 6);

		public static Camera main
		{
			get { return Scene.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled); }
		}

		static float aspect => (float)Screen.width / Screen.height;

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 view = new Vector3((position.x * 2 - 1) * tanHalfView * aspect, (position.y * 2 - 1) * tanHalfView, 1);
			return new Ray(transform.position, transform.rotation * view);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = tanHalfView * view.z;
			return new Vector3((view.x / (half * aspect) + 1) * 0.5f * Screen.width, (view.y / half + 1) * 0.5f * Screen.height, view.z);
		}
	}
}
