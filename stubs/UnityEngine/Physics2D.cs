// Stand-in for the game engine's 2D physics queries (box colliders, rays, lines, layers): not the
// engine. No bodies move by themselves; only queries and trigger overlaps are answered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 center
        {
            get { return (Vector2)transform.position + offset; }
        }

        // Boxes that only touch at an edge do not overlap.
        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 d = center - other.center;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 - 1e-4f && Math.Abs(d.y) < (size.y + other.size.y) / 2 - 1e-4f;
        }

        // Where along the ray (in units of its length) it enters the box; 0 when it starts inside.
        internal float Enter(Vector2 origin, Vector2 ray)
        {
            float enter = 0, leave = 1;
            Vector2 c = center;
            float[] o = { origin.x, origin.y }, r = { ray.x, ray.y }, lo = { c.x - size.x / 2, c.y - size.y / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(r[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / r[i], t2 = (hi[i] - o[i]) / r[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : -1;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default" };
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        /// <summary>Each layer name gets its own number, the first time it is asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                names.Add(layerName);
            }
            return names.IndexOf(layerName) == 0 ? 0 : names.IndexOf(layerName) + 7;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            List<RaycastHit2D> hits = Hits(origin, direction, distance, layerMask);
            return hits.Count > 0 ? hits[0] : new RaycastHit2D();
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            Vector2 d = end - start;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y);
            return Raycast(start, d * (1 / length), length, layerMask);
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            return Hits(origin, direction, distance, ~0).ToArray();
        }

        // Every live collider on the mask's layers that the ray meets, the nearest first; one that
        // holds the origin is met at 0.
        private static List<RaycastHit2D> Hits(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (BoxCollider2D box in Engine.Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0)
                {
                    continue;
                }
                float at = box.Enter(origin, direction * distance);
                if (at >= 0)
                {
                    hits.Add(new RaycastHit2D { collider = box, distance = at * distance });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }
    }
}
