// A plain stand-in for Unity's ray casts: Physics.Raycast and Collider.Raycast hit box colliders and mesh
// colliders (by their mesh's bounds) in world space, nearest first, on active objects with enabled colliders.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			bool any = false;
			foreach (GameObject o in World.objects)
				foreach (Component c in o.components)
					if (c is Collider col && col.Raycast(ray, out RaycastHit h, float.PositiveInfinity) && (!any || h.distance < hitInfo.distance))
					{
						hitInfo = h;
						any = true;
					}
			return any;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		internal abstract bool LocalBox(out Vector3 min, out Vector3 max);

		// The box in the collider's own space, met by the ray brought into that space; a ray that starts
		// inside the box does not hit it, as in Unity.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			if (!enabled || !gameObject.activeInHierarchy || !LocalBox(out Vector3 min, out Vector3 max)) return false;
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0 || near > maxDistance) return false;
			hitInfo = new RaycastHit { collider = this, distance = near, point = ray.GetPoint(near) };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override bool LocalBox(out Vector3 min, out Vector3 max)
		{
			min = center - size / 2;
			max = center + size / 2;
			return true;
		}
	}

	public class MeshCollider : Collider
	{
		internal override bool LocalBox(out Vector3 min, out Vector3 max)
		{
			Mesh m = gameObject.GetComponent<MeshFilter>()?.mesh;
			min = max = Vector3.zero;
			return m != null && m.Bounds(out min, out max);
		}
	}
}
