// Stand-in for Unity's engine 2D physics (Collider2D and its circle, box and polygon kinds, Rigidbody2D,
// RaycastHit2D, Physics2D), plain: shapes in world space from the transform (a polygon by its bounds),
// bodies moved by their velocities each frame, trigger messages for overlapping pairs, and ray, line
// and circle queries against the same shapes with layer masks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		// Radius of a circle, or a negative number for a box of BoxSize.
		internal virtual float Radius { get { return -1f; } }

		internal virtual Vector2 BoxSize { get { return new Vector2(0f, 0f); } }

		internal Shape2D WorldShape()
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 c = t.position;
			Vector3 ax = t.rotation * new Vector3(1f, 0f, 0f);
			float n = (float)Math.Sqrt(ax.x * ax.x + ax.y * ax.y);
			var shape = new Shape2D { x = c.x, y = c.y, ax = n > 1e-6f ? ax.x / n : 1f, ay = n > 1e-6f ? ax.y / n : 0f };
			if (Radius >= 0f)
			{
				shape.circle = true;
				shape.r = Radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
			else
			{
				shape.hx = BoxSize.x * Math.Abs(s.x) * 0.5f;
				shape.hy = BoxSize.y * Math.Abs(s.y) * 0.5f;
			}
			return shape;
		}

		// The body this collider moves with: a Rigidbody2D on its object or the nearest parent.
		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t is not null; t = t.parentTransform)
			{
				Rigidbody2D body = t.go.GetComponent<Rigidbody2D>();
				if (body is not null)
					return body;
			}
			return null;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		internal float radius = 0.5f;

		internal override float Radius { get { return radius; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		internal override Vector2 BoxSize { get { return size; } }
	}

	public class PolygonCollider2D : Collider2D
	{
		internal Vector2 bounds = new Vector2(1f, 1f);

		internal override Vector2 BoxSize { get { return bounds; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }

		public float angularVelocity { get; set; }
	}

	public struct RaycastHit2D
	{
		readonly Collider2D hitCollider;
		readonly Vector2 hitPoint;
		readonly Vector2 hitNormal;
		readonly float hitFraction;

		internal RaycastHit2D(Collider2D collider, Vector2 point, Vector2 normal, float fraction)
		{
			hitCollider = collider;
			hitPoint = point;
			hitNormal = normal;
			hitFraction = fraction;
		}

		public Collider2D collider { get { return hitCollider; } }

		public Vector2 point { get { return hitPoint; } }

		public Vector2 normal { get { return hitNormal; } }

		public float fraction { get { return hitFraction; } }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.hitCollider != null;
		}
	}

	// A circle (centre, r) or a box (centre, half sizes hx and hy along the unit axis ax, ay and its normal).
	internal struct Shape2D
	{
		internal bool circle;
		internal float x, y, r, hx, hy, ax, ay;

		void ToLocal(float px, float py, out float lx, out float ly)
		{
			float dx = px - x, dy = py - y;
			lx = dx * ax + dy * ay;
			ly = -dx * ay + dy * ax;
		}

		internal bool Overlaps(Shape2D o)
		{
			if (circle && o.circle)
				return (x - o.x) * (x - o.x) + (y - o.y) * (y - o.y) < (r + o.r) * (r + o.r);
			if (circle)
				return o.Overlaps(this);
			if (o.circle)
			{
				ToLocal(o.x, o.y, out float lx, out float ly);
				float cx = Math.Clamp(lx, -hx, hx), cy = Math.Clamp(ly, -hy, hy);
				return (lx - cx) * (lx - cx) + (ly - cy) * (ly - cy) < o.r * o.r || (cx == lx && cy == ly);
			}
			// Two boxes: no separating axis among the four edge normals.
			return !Separated(ax, ay, o) && !Separated(-ay, ax, o) && !Separated(o.ax, o.ay, o) && !Separated(-o.ay, o.ax, o);
		}

		bool Separated(float ux, float uy, Shape2D o)
		{
			float dist = Math.Abs((o.x - x) * ux + (o.y - y) * uy);
			float ra = hx * Math.Abs(ax * ux + ay * uy) + hy * Math.Abs(-ay * ux + ax * uy);
			float rb = o.hx * Math.Abs(o.ax * ux + o.ay * uy) + o.hy * Math.Abs(-o.ay * ux + o.ax * uy);
			return dist >= ra + rb;
		}

		// Where a ray (unit direction) enters the shape; a ray that starts inside does not hit it.
		internal bool Ray(float ox, float oy, float dx, float dy, out float t, out float nx, out float ny)
		{
			t = nx = ny = 0f;
			if (circle)
			{
				float mx = ox - x, my = oy - y;
				float c = mx * mx + my * my - r * r;
				float b = mx * dx + my * dy;
				float disc = b * b - c;
				if (c <= 0f || disc < 0f)
					return false;
				t = -b - (float)Math.Sqrt(disc);
				if (t < 0f)
					return false;
				float px = ox + dx * t - x, py = oy + dy * t - y;
				float n = (float)Math.Sqrt(px * px + py * py);
				nx = n > 0f ? px / n : -dx;
				ny = n > 0f ? py / n : -dy;
				return true;
			}
			ToLocal(ox, oy, out float lx, out float ly);
			float ldx = dx * ax + dy * ay, ldy = -dx * ay + dy * ax;
			if (Math.Abs(lx) < hx && Math.Abs(ly) < hy)
				return false;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity, nlx = 0f, nly = 0f;
			if (!Slab(lx, ldx, hx, ref tMin, ref tMax, out bool xEnters) || !Slab(ly, ldy, hy, ref tMin, ref tMax, out bool yEnters))
				return false;
			if (tMin < 0f || float.IsInfinity(tMin))
				return false;
			if (yEnters)
				nly = ldy > 0f ? -1f : 1f;
			else
				nlx = ldx > 0f ? -1f : 1f;
			t = tMin;
			nx = nlx * ax - nly * ay;
			ny = nlx * ay + nly * ax;
			return true;
		}

		// One axis of a ray against a box: narrows [tMin, tMax]; enters says this axis gave the new tMin.
		static bool Slab(float o, float d, float h, ref float tMin, ref float tMax, out bool enters)
		{
			enters = false;
			if (Math.Abs(d) < 1e-9f)
				return Math.Abs(o) <= h;
			float t1 = (-h - o) / d, t2 = (h - o) / d;
			if (t1 > t2)
			{
				float swap = t1;
				t1 = t2;
				t2 = swap;
			}
			if (t1 > tMin)
			{
				tMin = t1;
				enters = true;
			}
			tMax = Math.Min(tMax, t2);
			return tMin <= tMax;
		}
	}

	public static class Physics2D
	{
		// Every layer but Ignore Raycast (2).
		const int DefaultRaycastLayers = ~(1 << 2);

		static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			List<RaycastHit2D> hits = Cast(origin, direction, distance, layerMask);
			return hits.Count > 0 ? hits[0] : default(RaycastHit2D);
		}

		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			var d = new Vector2(end.x - start.x, end.y - start.y);
			return Cast(start, d, d.magnitude, DefaultRaycastLayers).ToArray();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			var circle = new Shape2D { circle = true, x = point.x, y = point.y, r = radius, ax = 1f };
			var found = new List<Collider2D>();
			foreach (Collider2D c in Colliders())
				if ((layerMask & (1 << c.go.layer)) != 0 && c.WorldShape().Overlaps(circle))
					found.Add(c);
			return found.ToArray();
		}

		// Hits nearest first; fraction is the share of distance.
		static List<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hits = new List<RaycastHit2D>();
			Vector2 d = direction.normalized;
			if (d.x == 0f && d.y == 0f)
				return hits;
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.go.layer)) == 0)
					continue;
				if (c.WorldShape().Ray(origin.x, origin.y, d.x, d.y, out float t, out float nx, out float ny) && t <= distance)
					hits.Add(new RaycastHit2D(c, new Vector2(origin.x + d.x * t, origin.y + d.y * t), new Vector2(nx, ny),
						distance > 0f && !float.IsInfinity(distance) ? t / distance : 0f));
			}
			hits.Sort((a, b) => a.fraction.CompareTo(b.fraction));
			return hits;
		}

		// Enabled colliders on objects active in the scene.
		static List<Collider2D> Colliders()
		{
			var found = new List<Collider2D>();
			foreach (GameObject go in EngineHost.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
					if (c is Collider2D col && col.enabledFlag && !col.destroyed)
						found.Add(col);
			}
			return found;
		}

		// After FixedUpdate: each body moves by its velocity and turns by its angular velocity (degrees).
		internal static void MoveBodies(float dt)
		{
			foreach (GameObject go in EngineHost.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body is null)
					continue;
				Vector2 v = body.velocity;
				if (v.x != 0f || v.y != 0f)
					go.transform.position = go.transform.position + new Vector3(v.x * dt, v.y * dt, 0f);
				if (body.angularVelocity != 0f)
					go.transform.TurnZ(body.angularVelocity * dt);
			}
		}

		// After LateUpdate: OnTriggerEnter2D for pairs that began to overlap, OnTriggerStay2D for pairs
		// still overlapping, OnTriggerExit2D for pairs that parted; a pair needs a body on at least one
		// side, not the same body on both.
		internal static void SendTriggers()
		{
			List<Collider2D> cols = Colliders();
			var shapes = new Shape2D[cols.Count];
			var bodies = new Rigidbody2D[cols.Count];
			for (int i = 0; i < cols.Count; i++)
			{
				shapes[i] = cols[i].WorldShape();
				bodies[i] = cols[i].Body();
			}
			var now = new Dictionary<long, Collider2D[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					if ((bodies[i] is null && bodies[j] is null) || ReferenceEquals(bodies[i], bodies[j]))
						continue;
					if (shapes[i].Overlaps(shapes[j]))
					{
						Collider2D a = cols[i].id < cols[j].id ? cols[i] : cols[j], b = ReferenceEquals(a, cols[i]) ? cols[j] : cols[i];
						now[((long)a.id << 32) | (uint)b.id] = new[] { a, b };
					}
				}
			Dictionary<long, Collider2D[]> before = touching;
			touching = now;
			foreach (KeyValuePair<long, Collider2D[]> pair in now)
				Notify(pair.Value, before.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (KeyValuePair<long, Collider2D[]> pair in before)
				if (!now.ContainsKey(pair.Key))
					Notify(pair.Value, "OnTriggerExit2D");
		}

		// Every script on each side's object gets the message with the other side's collider.
		static void Notify(Collider2D[] pair, string message)
		{
			for (int side = 0; side < 2; side++)
			{
				Collider2D self = pair[side], other = pair[1 - side];
				if (self.destroyed || self.go.destroyed)
					continue;
				foreach (Component c in self.go.components.ToArray())
					if (c is MonoBehaviour b && !b.destroyed)
						EngineHost.Message(b, message, other);
			}
		}

		internal static void Clear()
		{
			touching.Clear();
		}
	}
}
