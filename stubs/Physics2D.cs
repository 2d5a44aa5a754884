// Stand-in for Unity's 2D physics, plain: bodies fall by gravity and move by their velocity;
// colliders are boxes and circles around their object (rotation ignored). Contacts start
// OnTriggerEnter2D / OnCollisionEnter2D from the Engine frame loop; as in Unity, only where one
// side has a Rigidbody2D (on its object or a parent). Nothing bounces.
using System;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float gravityScale = 1f;
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            float m = mass > 0f ? mass : 1f;
            velocity = velocity + force / m;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Vector2 Center
        {
            get { return transform.position; }
        }

        internal abstract Vector2 HalfSize { get; }

        internal abstract bool Contains(Vector2 point);

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D a && other is CircleCollider2D b)
            {
                return (a.Center - b.Center).magnitude <= a.Radius + b.Radius;
            }
            if (other is CircleCollider2D c) return c.TouchesBox(this);
            if (this is CircleCollider2D d) return d.TouchesBox(other);
            Vector2 da = Center - other.Center, ha = HalfSize, hb = other.HalfSize;
            return Math.Abs(da.x) <= ha.x + hb.x && Math.Abs(da.y) <= ha.y + hb.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 HalfSize
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
            }
        }

        internal override bool Contains(Vector2 point)
        {
            Vector2 d = point - Center, h = HalfSize;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float Radius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override Vector2 HalfSize
        {
            get { return new Vector2(Radius, Radius); }
        }

        internal override bool Contains(Vector2 point)
        {
            return (point - Center).magnitude <= Radius;
        }

        internal bool TouchesBox(Collider2D box)
        {
            Vector2 c = Center, bc = box.Center, h = box.HalfSize;
            float nx = Math.Max(bc.x - h.x, Math.Min(c.x, bc.x + h.x));
            float ny = Math.Max(bc.y - h.y, Math.Min(c.y, bc.y + h.y));
            return (new Vector2(nx, ny) - c).magnitude <= Radius;
        }
    }

    public class Collision2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // With a zero direction: the collider under the point, the newest on top.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var colliders = Engine.Colliders();
            // The direction is never read: a point test takes the place of Unity's cast along the
            // ray, so a collider that lies only ahead of the origin is not hit here.
            for (int i = colliders.Count - 1; i >= 0; i--)
            {
                if (colliders[i].Contains(origin)) return new RaycastHit2D { collider = colliders[i] };
            }
            return new RaycastHit2D();
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            // The ignore argument is not read, so false still adds the pair, unlike Unity, where
            // false turns collisions between the two layers back on.
            Engine.ignoredLayers.Add((layer1, layer2));
            Engine.ignoredLayers.Add((layer2, layer1));
        }
    }
}
