// Stand-in for UnityEngine.Transform: translation-only hierarchy (world position = parent's world
// position + localPosition), children kept in order, localScale and rotation stored.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Vector3 local;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position
		{
			get => _parent is null ? local : _parent.position + local;
			set => local = _parent is null ? value : value - _parent.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				var world = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform root => _parent is null ? this : _parent.root;
		/// <summary>Own scale times every parent's.</summary>
		public Vector3 lossyScale
		{
			get
			{
				var s = localScale;
				for (var p = _parent; !(p is null); p = p._parent) s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
				return s;
			}
		}

		public void DetachChildren()
		{
			foreach (var c in children.ToArray()) c.parent = null;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
