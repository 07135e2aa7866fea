// Stand-in for Unity's engine class UnityEngine.Transform: position, rotation and scale local to the
// parent, world values derived from the chain; children in order. A new parent keeps the world
// position, rotation and scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 position
		{
			get { return parentTransform is null ? localPos : parentTransform.LocalToWorld(localPos); }
			set { localPos = parentTransform is null ? value : parentTransform.WorldToLocal(value); }
		}

		public Quaternion rotation
		{
			get
			{
				Quaternion q = localRot;
				for (Transform t = parentTransform; t is not null; t = t.parentTransform)
					q = Quaternion.Multiply(t.localRot, q);
				return q;
			}
			set
			{
				localRot = parentTransform is null ? value
					: Normalized(Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), value));
			}
		}

		/// <summary>
		/// Scales multiply axis by axis and ignore the parents' rotations, so under a rotated
		/// parent with uneven scale this can differ from Unity's lossyScale, which takes the
		/// rotation into account.
		/// </summary>
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScl;
				for (Transform t = parentTransform; t is not null; t = t.parentTransform)
					s = new Vector3(s.x * t.localScl.x, s.y * t.localScl.y, s.z * t.localScl.z);
				return s;
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up
		{
			get { return rotation * new Vector3(0f, 1f, 0f); }
			set { rotation = FromTo(new Vector3(0f, 1f, 0f), value); }
		}

		public Vector3 right
		{
			get { return rotation * new Vector3(1f, 0f, 0f); }
			set { rotation = FromTo(new Vector3(1f, 0f, 0f), value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (ReferenceEquals(value, parentTransform))
					return;
				for (Transform a = value; a is not null; a = a.parentTransform)
					if (ReferenceEquals(a, this))
						return;
				Vector3 worldPos = position, scale = lossyScale;
				Quaternion worldRot = rotation;
				Detach();
				parentTransform = value;
				if (value is not null)
					value.children.Add(this);
				position = worldPos;
				rotation = worldRot;
				Vector3 ps = value is null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
				EngineHost.Sync(go, true);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException in this stub,
			// where Unity throws its own UnityException.
			return children[index];
		}

		// A direct child by name, or a path of names ("a/b") from child to child; inactive ones too.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next is null)
					return null;
				t = next;
			}
			return t;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void Rotate(float x, float y, float z)
		{
			localRot = Normalized(Quaternion.Multiply(localRot, Quaternion.Euler(x, y, z)));
		}

		// By index over the live list, as Unity's enumerator: children moved away meanwhile are skipped.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}

		// A point given in this transform's space, in world space.
		internal Vector3 LocalToWorld(Vector3 p)
		{
			for (Transform t = this; t is not null; t = t.parentTransform)
				p = t.localPos + t.localRot * new Vector3(p.x * t.localScl.x, p.y * t.localScl.y, p.z * t.localScl.z);
			return p;
		}

		internal Vector3 WorldToLocal(Vector3 p)
		{
			if (parentTransform is not null)
				p = parentTransform.WorldToLocal(p);
			Vector3 r = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Divide(r.x, localScl.x), Divide(r.y, localScl.y), Divide(r.z, localScl.z));
		}

		// Turns the world rotation about the world z axis (Rigidbody2D.angularVelocity).
		internal void TurnZ(float degrees)
		{
			rotation = Normalized(Quaternion.Multiply(Quaternion.Euler(0f, 0f, degrees), rotation));
		}

		internal void Detach()
		{
			if (parentTransform is not null)
				parentTransform.children.RemoveAll(c => ReferenceEquals(c, this));
			parentTransform = null;
		}

		// Instantiate: the same local values as source, under parent, with no messages.
		internal void Place(Transform source, Transform parent)
		{
			localPos = source.localPos;
			localRot = source.localRot;
			localScl = source.localScl;
			parentTransform = parent;
			if (parent is not null)
				parent.children.Add(this);
		}

		static float Divide(float a, float b)
		{
			return Math.Abs(b) < 1e-12f ? a : a / b;
		}

		static Quaternion Normalized(Quaternion q)
		{
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n > 1e-6f ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : Quaternion.identity;
		}

		// The shortest turn from one direction to another; a half turn is about z when from lies in the xy plane.
		static Quaternion FromTo(Vector3 from, Vector3 to)
		{
			from = Unit(from);
			to = Unit(to);
			float d = from.x * to.x + from.y * to.y + from.z * to.z;
			if (d >= 1f - 1e-6f)
				return Quaternion.identity;
			if (d <= -1f + 1e-6f)
			{
				Vector3 axis = Math.Abs(from.z) < 1e-6f ? new Vector3(0f, 0f, 1f) : Unit(Cross(from, new Vector3(1f, 0f, 0f)));
				return new Quaternion(axis.x, axis.y, axis.z, 0f);
			}
			Vector3 c = Cross(from, to);
			float s = (float)Math.Sqrt((1f + d) * 2f);
			return Normalized(new Quaternion(c.x / s, c.y / s, c.z / s, s * 0.5f));
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		static Vector3 Unit(Vector3 v)
		{
			float n = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return n > 1e-9f ? new Vector3(v.x / n, v.y / n, v.z / n) : new Vector3(0f, 0f, 0f);
		}
	}
}
