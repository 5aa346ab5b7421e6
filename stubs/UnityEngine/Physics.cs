// Stand-in for the game engine (UnityEngine), not the engine itself: plain physics (bodies move with
// their velocity and gravity; colliders that start to touch get OnCollisionEnter once; raycasts find
// the nearest collider; no bouncing or friction) and a plain perspective camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// Built from the object's own localScale only, with no center offset; Unity scales
        /// colliders by the world (lossy) scale, which includes the parents', and offsets them by
        /// the collider's center.
        /// </summary>
        internal float WorldRadius
        {
            get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    // Axis-aligned: the box does not turn with its object.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Also localScale only and with no center, unlike Unity.
        /// </summary>
        internal Vector3 HalfExtents
        {
            get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f; }
        }
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Contacts = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Reset()
        {
            s_Contacts.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }

        static Collider[] Colliders() { return Engine.Live<Collider>().Where(c => c.enabled).ToArray(); }

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>().Where(b => !b.isKinematic).ToArray())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
                float spin = body.angularVelocity.magnitude;
                if (spin > 0f) body.transform.rotation = Quaternion.AngleAxis(spin * dt * Mathf.Rad2Deg, body.angularVelocity) * body.transform.rotation;
            }
            Collider[] colliders = Colliders();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    // isTrigger is not checked, so triggers get OnCollisionEnter here too, where
                    // Unity sends OnTriggerEnter instead.
                    if (a.gameObject == b.gameObject || !(Moving(a) || Moving(b)) || !Touch(a, b)) { s_Contacts.Remove(pair); continue; }
                    if (!s_Contacts.Add(pair)) continue;
                    a.SendMessage("OnCollisionEnter", new Collision(b));
                    b.SendMessage("OnCollisionEnter", new Collision(a));
                }
        }

        static bool Moving(Collider c)
        {
            Rigidbody body = c.GetComponent<Rigidbody>();
            return body != null && !body.isKinematic;
        }

        static bool Touch(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return (a.transform.position - b.transform.position).magnitude <= sa.WorldRadius + sb.WorldRadius;
            if (a is BoxCollider ba && b is BoxCollider bb)
            {
                Vector3 d = a.transform.position - b.transform.position, h = ba.HalfExtents + bb.HalfExtents;
                return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
            }
            SphereCollider sphere = a as SphereCollider ?? (SphereCollider)b;
            BoxCollider box = a as BoxCollider ?? (BoxCollider)b;
            Vector3 c = box.transform.position, e = box.HalfExtents, p = sphere.transform.position;
            Vector3 closest = new Vector3(Mathf.Clamp(p.x, c.x - e.x, c.x + e.x), Mathf.Clamp(p.y, c.y - e.y, c.y + e.y), Mathf.Clamp(p.z, c.z - e.z, c.z + e.z));
            return (p - closest).magnitude <= sphere.WorldRadius;
        }

        // The nearest enabled collider in front of the origin (one the ray starts inside is not hit).
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                float t = c is SphereCollider s ? HitSphere(ray, s) : HitBox(ray, (BoxCollider)c);
                // Only distance, point and collider are filled; Unity's hit also carries the
                // surface normal.
                if (t >= 0f && t < hitInfo.distance) hitInfo = new RaycastHit { distance = t, point = ray.GetPoint(t), collider = c };
            }
            return hitInfo.collider != null;
        }

        static float HitSphere(Ray ray, SphereCollider s)
        {
            Vector3 oc = ray.origin - s.transform.position;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - s.WorldRadius * s.WorldRadius, disc = b * b - c;
            return disc < 0f ? -1f : -b - Mathf.Sqrt(disc);
        }

        static float HitBox(Ray ray, BoxCollider box)
        {
            Vector3 min = box.transform.position - box.HalfExtents, max = box.transform.position + box.HalfExtents;
            float near = float.MinValue, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1f;
        }
    }

    // A plain perspective camera looking along its transform's forward; fieldOfView is vertical.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, Focal);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = Focal / local.z;
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
        }
    }
}
