// Stand-in for the Unity engine (not the real engine), written for this project:
// 2D colliders as axis-aligned boxes, raycasts against them, and a force-recording Rigidbody2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public virtual Bounds bounds => Box(Vector2.zero);

        // Box of the given size around position + offset*scale; a mirrored facing mirrors offset.x.
        internal Bounds Box(Vector2 size)
        {
            var t = transform;
            Vector3 s = t.lossyScale, p = t.position;
            float ox = t.right.x < 0 ? -offset.x : offset.x;
            return new Bounds(new Vector3(p.x + ox * s.x, p.y + offset.y * s.y, p.z),
                new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public override Bounds bounds => Box(size);
    }

    // Keeps what it is given; no integration.
    public class Rigidbody2D : Component
    {
        public Vector2 force;
        public bool isKinematic;
        public void AddForce(Vector2 f) => force += f;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics2D
    {
        // Every enabled collider the segment meets, nearest first (distance 0 for one the ray starts in).
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            Vector2 d = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Engine.Colliders())
            {
                if (c.gameObject.layer == 2) continue; // Ignore Raycast
                if (Segment(origin, d, distance, c.bounds, out float t))
                    hits.Add(new RaycastHit2D { collider = c, distance = t });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool Segment(Vector2 o, Vector2 d, float max, Bounds b, out float hit)
        {
            float tmin = 0, tmax = max;
            hit = 0;
            for (int axis = 0; axis < 2; axis++)
            {
                float oo = axis == 0 ? o.x : o.y, dd = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                if (Math.Abs(dd) < 1e-9f) { if (oo < lo || oo > hi) return false; continue; }
                float t1 = (lo - oo) / dd, t2 = (hi - oo) / dd;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            hit = tmin;
            return true;
        }
    }
}
