// Stand-in for the Unity engine (UnityEngine): rigidbodies, box and sphere colliders, trigger messages,
// overlap and ray queries, only what the game's scripts call. It is not the engine; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// A force over one step, on a mass of 1.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
        public void Sleep() { velocity = Vector3.zero; }
    }

    public abstract class Collider : Component
    {
        static int count;
        internal readonly int order = ++count;
        public bool enabled = true;

        internal bool IsLive { get { return enabled && gameObject.activeInHierarchy; } }

        /// <summary>
        /// The nearest rigidbody on this object or above it.
        /// </summary>
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        internal abstract void GetBounds(out Vector3 min, out Vector3 max);

        /// <summary>
        /// The point of this collider nearest to p.
        /// </summary>
        internal abstract Vector3 ClosestPoint(Vector3 p);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            Quaternion r = transform.rotation;
            Vector3 c = transform.position + r * center;
            // In this stub, size and center ignore the object's scale and a rotated box is widened
            // to an axis-aligned one. Unity scales box colliders by the transform's lossy scale
            // and tests the rotated box.
            Vector3 extents = Abs(r * new Vector3(size.x / 2, 0, 0)) + Abs(r * new Vector3(0, size.y / 2, 0)) + Abs(r * new Vector3(0, 0, size.z / 2));
            min = c - extents;
            max = c + extents;
        }

        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 min, max;
            GetBounds(out min, out max);
            return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }

        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            min = worldCenter - Vector3.one * radius;
            max = worldCenter + Vector3.one * radius;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 d = p - worldCenter;
            float m = d.magnitude;
            return m <= radius ? p : worldCenter + d * (radius / m);
        }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// The hit collider's rigidbody's transform if it has one, else the collider's.
        /// </summary>
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;
        static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

        static List<Collider> LiveColliders()
        {
            List<Collider> live = new List<Collider>();
            foreach (GameObject go in Host.objects)
                foreach (Component c in go.components)
                    if (c is Collider col && col.IsLive) live.Add(col);
            return live;
        }

        static bool Overlap(Collider a, Collider b)
        {
            SphereCollider sphere = a as SphereCollider;
            Collider other = b;
            if (sphere == null)
            {
                sphere = b as SphereCollider;
                other = a;
            }
            if (sphere != null)
            {
                Vector3 c = sphere.worldCenter;
                return (other.ClosestPoint(c) - c).magnitude <= sphere.radius;
            }
            Vector3 amin, amax, bmin, bmax;
            a.GetBounds(out amin, out amax);
            b.GetBounds(out bmin, out bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>
        /// Moves each rigidbody by its velocity, then sends OnTriggerEnter and OnTriggerExit for the
        /// pairs that began or stopped touching, to each collider's object and to its rigidbody's.
        /// A pair that ends because a collider was switched off or hidden gets no exit.
        /// </summary>
        internal static void Simulate()
        {
            foreach (GameObject go in Host.objects.ToArray())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                // In this stub, velocity alone moves a body, with no gravity and no push-back from
                // solid colliders. A Unity rigidbody falls under gravity by default.
                if (body != null && go.activeInHierarchy) go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
            }
            List<Collider> live = LiveColliders();
            Rigidbody[] bodies = live.ConvertAll(c => c.attachedRigidbody).ToArray();
            Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (bodies[i] != null && bodies[i] == bodies[j]) continue;
                    // In this stub, any overlapping pair counts as a trigger contact. Unity sends
                    // trigger messages only when one of the colliders is a trigger.
                    if (Overlap(a, b)) now[(long)Math.Min(a.order, b.order) << 32 | (long)Math.Max(a.order, b.order)] = new[] { a, b };
                }
            Dictionary<long, Collider[]> before = touching;
            touching = now;
            foreach (KeyValuePair<long, Collider[]> pair in now)
                if (!before.ContainsKey(pair.Key)) SendBoth(pair.Value, "OnTriggerEnter");
            foreach (KeyValuePair<long, Collider[]> pair in before)
                if (!now.ContainsKey(pair.Key) && pair.Value[0].IsLive && pair.Value[1].IsLive) SendBoth(pair.Value, "OnTriggerExit");
        }

        static void SendBoth(Collider[] pair, string message)
        {
            Send(pair[0], message, pair[1]);
            Send(pair[1], message, pair[0]);
        }

        static void Send(Collider c, string message, Collider other)
        {
            Host.SendMessage(c.gameObject, message, other);
            Rigidbody body = c.attachedRigidbody;
            if (body != null && body.gameObject != c.gameObject) Host.SendMessage(body.gameObject, message, other);
        }

        internal static void Clear() { touching.Clear(); }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return LiveColliders().FindAll(c => (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();
        }

        /// <summary>
        /// Every collider the ray crosses within maxDistance, against its bounds; colliders on the
        /// Ignore Raycast layer (2) are passed over.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 dir = direction * (1f / direction.magnitude);
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in LiveColliders())
            {
                if (c.gameObject.layer == IgnoreRaycastLayer) continue;
                Vector3 min, max;
                c.GetBounds(out min, out max);
                // Starting near at 0 reports a collider that holds the origin, at distance 0, and
                // spheres are tested by their bounding cube. Unity raycasts skip colliders the ray
                // starts inside.
                double near = 0, far = maxDistance;
                if (!Slab(origin.x, dir.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, dir.y, min.y, max.y, ref near, ref far) || !Slab(origin.z, dir.z, min.z, max.z, ref near, ref far)) continue;
                Rigidbody body = c.attachedRigidbody;
                hits.Add(new RaycastHit { transform = body != null ? body.transform : c.transform, distance = (float)near });
            }
            return hits.ToArray();
        }

        static bool Slab(float o, float d, float min, float max, ref double near, ref double far)
        {
            if (Math.Abs(d) < 1e-9) return o >= min && o <= max;
            double t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
