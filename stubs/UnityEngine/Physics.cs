// Stand-in for Unity's physics (Unity 4 API), kept plain: rigidbodies move by their velocity, with
// gravity when useGravity; colliders that start or stop overlapping send OnTriggerEnter/Exit (one of
// them a trigger) or OnCollisionEnter (neither). No bounce, no solver. Boxes are axis-aligned.
// Raycasts test spheres and boxes. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool Live => enabled && gameObject.activeInHierarchy;
        internal Vector3 Center => transform.position;
        internal Rigidbody AttachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
                return null;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 HalfSize { get { Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
        internal Vector3 Closest(Vector3 p)
        {
            Vector3 c = Center, h = HalfSize;
            return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
        }
    }

    public class Collision
    {
        /// <summary>
        /// Only the other collider is filled in here; Unity's Collision also carries the contact
        /// points and the relative velocity.
        /// </summary>
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching.Clear();

        /// <summary>One physics step: move the bodies, then tell both sides of each contact that began or ended.</summary>
        internal static void Step(float dt)
        {
            foreach (var body in Engine.Live<Rigidbody>())
            {
                var c = body.constraints;
                Vector3 v = body.velocity + (body.useGravity ? gravity * dt : Vector3.zero);
                body.velocity = new Vector3(c.HasFlag(RigidbodyConstraints.FreezePositionX) ? 0 : v.x,
                    c.HasFlag(RigidbodyConstraints.FreezePositionY) ? 0 : v.y, c.HasFlag(RigidbodyConstraints.FreezePositionZ) ? 0 : v.z);
                body.transform.position += body.velocity * dt;
            }
            var colliders = Engine.Live<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (a.AttachedRigidbody == null && b.AttachedRigidbody == null) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    // Only the enter messages and OnTriggerExit are ever sent here; Unity also
                    // sends OnTriggerStay, OnCollisionStay and OnCollisionExit.
                    if (!touching.Contains((a, b))) Tell(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
                }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger)) Tell(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            bool collision = message == "OnCollisionEnter";
            a.gameObject.SendMessage(message, collision ? new Collision { collider = b } : b);
            b.gameObject.SendMessage(message, collision ? new Collision { collider = a } : a);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb) return Vector3.Distance(sa.Center, sb.Center) < sa.WorldRadius + sb.WorldRadius;
            if (a is BoxCollider ba && b is BoxCollider bb)
            {
                Vector3 d = ba.Center - bb.Center, h = ba.HalfSize + bb.HalfSize;
                return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
            }
            var s = (a as SphereCollider) ?? (SphereCollider)b;
            var box = (a as BoxCollider) ?? (BoxCollider)b;
            return Vector3.Distance(box.Closest(s.Center), s.Center) < s.WorldRadius;
        }

        /// <summary>The nearest live sphere or box collider on the ray within the distance, on a layer of the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (var c in Engine.Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // A ray that starts inside a sphere or box hits it at distance 0 in this stub,
                // unlike Unity, which does not report a collider that contains the ray's origin.
                float t = c is SphereCollider s ? HitSphere(ray, s) : HitBox(ray, (BoxCollider)c);
                if (t >= 0 && t <= distance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }

        static float HitSphere(Ray ray, SphereCollider s)
        {
            Vector3 m = ray.origin - s.Center;
            float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - s.WorldRadius * s.WorldRadius, d = b * b - c;
            if (d < 0) return -1;
            float t = -b - (float)Math.Sqrt(d);
            return t >= 0 ? t : (c <= 0 ? 0 : -1);
        }

        static float HitBox(Ray ray, BoxCollider box)
        {
            Vector3 c = box.Center, h = box.HalfSize;
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class Mesh
    {
        Vector3[] points = new Vector3[0];

        /// <summary>A copy each way, as in Unity.</summary>
        public Vector3[] vertices { get => (Vector3[])points.Clone(); set => points = (Vector3[])value.Clone(); }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();

        internal override Component CopyFor(GameObject go)
        {
            var c = (MeshFilter)base.CopyFor(go);
            c.mesh = new Mesh { vertices = mesh.vertices };
            return c;
        }
    }
}
