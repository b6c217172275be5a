// Stand-in for Unity's physics (colliders, raycasts, Rigidbody): world-space boxes and spheres, gravity and triggers, no contact response.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        // World-space axis-aligned bounds.
        public abstract Bounds bounds { get; }

        // Distance along the ray to the surface; false when missed or when the ray starts inside.
        internal abstract bool Hit(Ray ray, out float distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 hi = -lo;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    Vector3 p = transform.TransformPoint(corner);
                    lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                    hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
                }
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }

        internal override bool Hit(Ray ray, out float distance)
        {
            Bounds b = bounds;
            return b.IntersectRay(ray, out distance) && !b.Contains(ray.origin);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        Vector3 WorldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        // The radius grows with the largest world scale of the object's axes.
        float WorldRadius
        {
            get
            {
                Vector3 c = WorldCenter;
                float x = Vector3.Distance(transform.TransformPoint(center + Vector3.right * radius), c);
                float y = Vector3.Distance(transform.TransformPoint(center + Vector3.up * radius), c);
                float z = Vector3.Distance(transform.TransformPoint(center + Vector3.forward * radius), c);
                return Math.Max(x, Math.Max(y, z));
            }
        }

        public override Bounds bounds
        {
            get { return new Bounds(WorldCenter, Vector3.one * (2f * WorldRadius)); }
        }

        internal override bool Hit(Ray ray, out float distance)
        {
            Vector3 oc = ray.origin - WorldCenter;
            float r = WorldRadius;
            float b = Vector3.Dot(oc, ray.direction);
            float c = Vector3.Dot(oc, oc) - r * r;
            distance = 0f;
            if (c <= 0f || b > 0f) return false;
            float disc = b * b - c;
            if (disc < 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Nearest hit within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.MaxValue;
            Ray ray = new Ray(origin, direction);
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float d;
                if (c.Hit(ray, out d) && d <= maxDistance && d < nearest)
                {
                    nearest = d;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return RaycastAll(new Ray(origin, direction), maxDistance);
        }

        // Every collider the ray meets within maxDistance, in no particular order.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float d;
                if (c.Hit(ray, out d) && d <= maxDistance)
                    hits.Add(new RaycastHit { collider = c });
            }
            return hits.ToArray();
        }

        // Calls OnTriggerEnter(Collider) on every MonoBehaviour of the object, enabled or not, as Unity does.
        internal static void SendTriggerEnter(GameObject target, Collider other)
        {
            foreach (MonoBehaviour mb in target.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (mb.gameObject != target) continue;
                for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(Collider) }, null);
                    if (m != null)
                    {
                        m.Invoke(mb, new object[] { other });
                        break;
                    }
                }
            }
        }
    }

    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    // A body moved each fixed step by gravity and its velocity. Its collider raises OnTriggerEnter on
    // both objects when it first overlaps another collider and either of the two is a trigger.
    public class Rigidbody : MonoBehaviour
    {
        // Contacts are not part of the object: a copy starts with none.
        [NonSerialized]
        readonly List<Collider> mTouching = new List<Collider>();

        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        void FixedUpdate()
        {
            if (isKinematic)
            {
                // A kinematic body is moved by its transform only and keeps no velocity.
                velocity = Vector3.zero;
            }
            else
            {
                velocity += Physics.gravity * Time.fixedDeltaTime;
                transform.position += velocity * Time.fixedDeltaTime;
            }
            CheckTriggers();
        }

        void CheckTriggers()
        {
            Collider mine = GetComponent<Collider>();
            if (mine == null) return;
            foreach (Collider other in FindObjectsOfType<Collider>())
            {
                if (other.gameObject == gameObject) continue;
                // Overlap is judged on the world axis-aligned bounds of both colliders, so a
                // sphere counts as touching anything inside the corners of its bounding box,
                // unlike Unity, which tests the actual shapes.
                if (!(mine.isTrigger || other.isTrigger) || !mine.bounds.Intersects(other.bounds))
                {
                    // Leaving an overlap only forgets the contact here; unlike Unity, no
                    // OnTriggerExit or OnTriggerStay is ever sent.
                    mTouching.Remove(other);
                }
                else if (!mTouching.Contains(other))
                {
                    mTouching.Add(other);
                    // When both objects carry a Rigidbody, each body's own check fires for the
                    // same pair, so each object gets OnTriggerEnter twice, where Unity sends it
                    // once per pair.
                    Physics.SendTriggerEnter(other.gameObject, mine);
                    Physics.SendTriggerEnter(gameObject, other);
                }
            }
        }
    }
}
