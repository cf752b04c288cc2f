// Stand-in for the Unity engine (UnityEngine): box colliders, rays, a character controller over a flat
// floor at height 0, and the camera's view ray.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>
		/// The nearest collider that the ray enters within the distance; one the ray starts inside is missed.
		/// </summary>
		public static bool Raycast(Ray _ray, out RaycastHit _hit, float _maxDistance)
		{
			_hit = new RaycastHit();
			float nearest = _maxDistance;
			foreach (Collider c in Engine.Colliders())
			{
				float distance = c.Entry(_ray);
				if (distance >= 0 && distance <= nearest)
				{
					nearest = distance;
					_hit.collider = c;
				}
			}
			return _hit.collider != null;
		}
	}

	/// <summary>
	/// A box of the given size around its transform's position, not turned with it.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider _other)
		{
			Vector3 d = transform.position - _other.transform.position;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) >= (size[i] + _other.size[i]) / 2)
					return false;
			}
			return true;
		}

		internal float Entry(Ray _ray)
		{
			Vector3 o = _ray.origin - transform.position;
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] / 2, d = _ray.direction[i];
				if (d == 0)
				{
					if (Math.Abs(o[i]) > half)
						return -1;
					continue;
				}
				float t1 = (-half - o[i]) / d, t2 = (half - o[i]) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 _motion)
		{
			Vector3 p = transform.position + _motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The ray from the camera through a viewport point, 90 degrees across; (0.5, 0.5) is straight ahead.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 _point)
		{
			return new Ray(transform.position, transform.rotation * new Vector3(_point.x * 2 - 1, _point.y * 2 - 1, 1));
		}
	}
}
