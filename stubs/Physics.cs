// A plain stand-in for Unity's 2D physics: bodies with gravity that land on solid boxes,
// axis-aligned box colliders, trigger messages, OverlapCircle and Raycast on layer masks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // A box around the transform's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal float left => transform.position.x - size.x / 2;
        internal float right => transform.position.x + size.x / 2;
        internal float bottom => transform.position.y - size.y / 2;
        internal float top => transform.position.y + size.y / 2;

        internal bool Overlaps(BoxCollider2D other) =>
            left < other.right && other.left < right && bottom < other.top && other.bottom < top;

        internal float Distance(Vector2 point)
        {
            float dx = Math.Max(Math.Max(left - point.x, point.x - right), 0);
            float dy = Math.Max(Math.Max(bottom - point.y, point.y - top), 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        // Whether the segment from (x, y) to (x + dx, y + dy) touches the box.
        internal bool Crosses(float x, float y, float dx, float dy)
        {
            float enter = 0, exit = 1;
            return Slab(x, dx, left, right, ref enter, ref exit) && Slab(y, dy, bottom, top, ref enter, ref exit);
        }

        static bool Slab(float from, float along, float low, float high, ref float enter, ref float exit)
        {
            if (along == 0) return from >= low && from <= high;
            float a = (low - from) / along, b = (high - from) / along;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        // The first collider on the mask's layers that the circle touches, triggers included.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).FirstOrDefault(c => c.Distance(point) <= radius);

        // The first collider on the mask's layers that the segment touches, triggers included.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float scale = distance / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            return new RaycastHit2D { collider = Colliders(layerMask).FirstOrDefault(c => c.Crosses(origin.x, origin.y, direction.x * scale, direction.y * scale)) };
        }

        static List<BoxCollider2D> Colliders(int layerMask = ~0) =>
            Engine.objects.Where(g => !g.destroyed && (layerMask & 1 << g.layer) != 0)
                .SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => !c.destroyed).ToList();

        // Gravity changes each body's velocity and the velocity moves it; a solid box that it sinks
        // into from above stops the fall.
        internal static void Move()
        {
            foreach (Rigidbody2D body in Engine.objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale / 60);
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                float before = box ? box.bottom : 0;
                body.transform.position += new Vector3(body.velocity.x / 60, body.velocity.y / 60);
                BoxCollider2D floor = box ? Colliders().Where(c => !c.isTrigger && c.gameObject != body.gameObject
                    && c.top <= before + 0.001f && c.top > box.bottom && c.left < box.right && box.left < c.right).OrderBy(c => -c.top).FirstOrDefault() : null;
                if (floor)
                {
                    body.transform.position += new Vector3(0, floor.top - box.bottom);
                    body.velocity = new Vector2(body.velocity.x, 0);
                }
            }
        }

        // Enter and exit messages for boxes that begin or cease to overlap, where one is a trigger
        // and one has a Rigidbody2D on it or a parent; both sides' scripts get the other's collider.
        internal static void Touch()
        {
            List<BoxCollider2D> all = Colliders();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject && (all[i].isTrigger || all[j].isTrigger)
                        && (HasBody(all[i]) || HasBody(all[j])) && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Tell(a, "OnTriggerEnter2D", b);
                Tell(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                Tell(a, "OnTriggerExit2D", b);
                Tell(b, "OnTriggerExit2D", a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool HasBody(Component c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() != null) return true;
            return false;
        }

        static void Tell(Collider2D to, string message, Collider2D other)
        {
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().Where(b => b.started).ToList())
                Engine.Send(b, message, other);
        }
    }
}
