// Stand-in for Unity's physics: box colliders, overlap triggers in 2D, raycasts in 3D.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal abstract (Vector2 min, Vector2 max) Box();
        public bool IsTouching(Collider2D other)
        {
            // Overlap is measured from the boxes at the moment of the call, while Unity reports
            // contacts found in its last physics step.
            if (!this || !other || !gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy || !enabled || !other.enabled) return false;
            var (a0, a1) = Box(); var (b0, b1) = other.Box();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
        internal override (Vector2, Vector2) Box()
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            Vector2 c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            Vector2 h = new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
            return (new Vector2(c.x - h.x, c.y - h.y), new Vector2(c.x + h.x, c.y + h.y));
        }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Sends OnTriggerEnter2D / OnTriggerExit2D to both sides when a trigger's overlap starts or ends.</summary>
        internal static void Step()
        {
            var all = Engine.All<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Trigger messages here need no Rigidbody2D on either side, unlike Unity.
            foreach (var t in all.Where(c => c.isTrigger))
                foreach (var o in all.Where(o => o != t && o.IsTouching(t)))
                    now.Add((t, o));
            foreach (var p in now.Except(touching).ToList()) Send(p, "OnTriggerEnter2D");
            foreach (var p in touching.Except(now).ToList()) Send(p, "OnTriggerExit2D");
            touching = now;
        }

        static void Send((Collider2D trigger, Collider2D other) p, string message)
        {
            if (p.trigger) foreach (var b in p.trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Call(message, p.other);
            if (p.other) foreach (var b in p.other.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Call(message, p.trigger);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active box collider on a layer in the mask whose x/y box holds the ray's x/y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            // The ray's direction and maxDistance are ignored; the box with the lowest z that
            // holds the origin wins.
            foreach (var c in Engine.All<BoxCollider>().OrderBy(c => c.transform.position.z))
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 s = c.transform.lossyScale, p = c.transform.position + Vector3.Scale(c.center, s);
                if (System.Math.Abs(ray.origin.x - p.x) <= System.Math.Abs(c.size.x * s.x) / 2 && System.Math.Abs(ray.origin.y - p.y) <= System.Math.Abs(c.size.y * s.y) / 2)
                {
                    hit = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, p.z) };
                    return true;
                }
            }
            return false;
        }
    }
}
