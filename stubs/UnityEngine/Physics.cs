// Stand-in of Unity's engine: cameras, colliders and ray casts against box colliders.
// Written from the calls in src/, not from Unity's sources.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>Screen (x, y) maps to world (x, y); the ray runs along +z from the camera's depth.</summary>
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward); }
	}

	public class PhysicMaterial : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>
		/// Only enabled BoxColliders are tested, each as an axis-aligned box sized by its own
		/// localScale, so rotation and parent scale are ignored; Unity's Raycast hits every
		/// collider shape and honours rotation, and skips a collider that holds the ray's origin,
		/// which here is hit at distance 0.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled) continue;
				Transform t = box.transform;
				Vector3 c = t.position + box.center;
				Vector3 half = Vector3.Scale(box.size, t.localScale) * 0.5f;
				float near = 0, far = maxDistance;
				int axisHit = -1;
				for (int a = 0; a < 3; a++)
				{
					float o = a == 0 ? ray.origin.x : a == 1 ? ray.origin.y : ray.origin.z;
					float d = a == 0 ? ray.direction.x : a == 1 ? ray.direction.y : ray.direction.z;
					float lo = (a == 0 ? c.x - half.x : a == 1 ? c.y - half.y : c.z - half.z);
					float hi = (a == 0 ? c.x + half.x : a == 1 ? c.y + half.y : c.z + half.z);
					if (Math.Abs(d) < 1e-7f) { if (o < lo || o > hi) { near = far + 1; break; } continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; axisHit = a; }
					if (t2 < far) far = t2;
				}
				if (near > far || near >= hit.distance) continue;
				found = true;
				float sign = axisHit < 0 ? 0 : -Math.Sign(axisHit == 0 ? ray.direction.x : axisHit == 1 ? ray.direction.y : ray.direction.z);
				hit = new RaycastHit
				{
					collider = box,
					distance = near,
					point = ray.origin + ray.direction * near,
					normal = new Vector3(axisHit == 0 ? sign : 0, axisHit == 1 ? sign : 0, axisHit == 2 ? sign : 0)
				};
			}
			return found;
		}
	}
}
