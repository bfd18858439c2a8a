// Stand-in for UnityEngine's physics: axis-aligned box colliders, Physics.Raycast (nearest enabled
// collider on an active object; a box the ray starts inside is not hit), Rigidbody velocity and
// OnCollisionEnter (run by FrameDriver), Collision.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
		/// <summary>The Rigidbody on this object or the nearest parent, else null.</summary>
		internal Rigidbody Body
		{
			get
			{
				for (var t = transform; !(t is null); t = t.parent) { var b = t.GetComponent<Rigidbody>(); if (!(b is null)) return b; }
				return null;
			}
		}
	}

	/// <summary>Box centred on the transform position, size times the lossy scale; rotation ignored.</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			var s = transform.lossyScale;
			var h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			var c = transform.position;
			min = c - h;
			max = c + h;
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 point { get; internal set; }
		/// <summary>The transform of the Rigidbody the collider belongs to, else the collider's own.</summary>
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var d = direction.normalized;
			float best = float.MaxValue;
			foreach (var c in Colliders())
			{
				c.Bounds(out var min, out var max);
				if (Enter(origin, d, min, max, out var t) && t < best)
				{
					best = t;
					var body = c.Body;
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t, transform = body is null ? c.transform : body.transform };
				}
			}
			return !(hitInfo.collider is null);
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (var g in FrameDriver.objects)
				if (g.activeInHierarchy)
					foreach (var c in g.components) if (c is Collider col && col.enabled) yield return col;
		}

		// Slab test; the entry distance must be >= 0 (a ray starting inside the box misses it).
		static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(di) < 1e-12f) { if (oi < lo || oi > hi) return false; continue; }
				float a = (lo - oi) / di, b = (hi - oi) / di;
				if (a > b) (a, b) = (b, a);
				if (a > tmin) tmin = a;
				if (b < tmax) tmax = b;
			}
			t = tmin;
			return tmin <= tmax && tmin >= 0;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			a.Bounds(out var amin, out var amax);
			b.Bounds(out var bmin, out var bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}
	}
}
