// Stand-in for Unity's 2D physics: colliders are boxes (a circle or capsule counts as its box,
// scale is not applied), Physics2D.Raycast finds the nearest box an active collider's ray crosses,
// ignoring a box the ray starts in. Collisions and triggers are not simulated: the host sends
// OnCollisionEnter2D / OnTriggerEnter2D with SendMessage.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;
        protected abstract Vector2 boxSize { get; }
        public Bounds bounds { get { return new Bounds((Vector2)transform.position + offset, boxSize); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        protected override Vector2 boxSize { get { return size; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        protected override Vector2 boxSize { get { return new Vector2(radius * 2, radius * 2); } }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        protected override Vector2 boxSize { get { return size; } }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            // All layers, Ignore Raycast included, are searched when no mask is given. Unity's
            // default mask leaves out the Ignore Raycast layer.
            return Raycast(origin, direction, distance, -1);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction.normalized;
            // Only the nearest box entered at or beyond the origin is kept, and a box the ray
            // starts in is skipped. Unity, with its default query settings, reports such a box as
            // a hit at distance zero.
            var best = new RaycastHit2D { distance = float.MaxValue };
            foreach (var go in Host.objects.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.components)
                {
                    if (!(c is Collider2D col) || !col.enabled) continue;
                    var b = col.bounds;
                    float enter = float.MinValue, exit = float.MaxValue;
                    int axis = 0;
                    bool miss = false;
                    for (int i = 0; i < 2; i++)
                    {
                        float o = i == 0 ? origin.x : origin.y, d = i == 0 ? dir.x : dir.y;
                        float lo = i == 0 ? b.min.x : b.min.y, hi = i == 0 ? b.max.x : b.max.y;
                        if (Math.Abs(d) < 1e-9f)
                        {
                            if (o < lo || o > hi) miss = true;
                            continue;
                        }
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        if (t1 > t2) (t1, t2) = (t2, t1);
                        if (t1 > enter) { enter = t1; axis = i; }
                        exit = Math.Min(exit, t2);
                    }
                    // A box the ray starts in (enter < 0) is ignored.
                    if (miss || enter < 0 || enter > exit || enter > distance || enter >= best.distance) continue;
                    var normal = axis == 0 ? new Vector2(-Math.Sign(dir.x), 0) : new Vector2(0, -Math.Sign(dir.y));
                    best = new RaycastHit2D { collider = col, point = origin + dir * enter, normal = normal, distance = enter };
                }
            }
            return best.collider == null ? default(RaycastHit2D) : best;
        }
    }
}
