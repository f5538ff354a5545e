// Stand-in for Unity's physics, plainly: rigidbodies moved by their velocity with no gravity,
// sphere colliders that touch, collision and trigger messages, and raycasts against spheres.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;

        /// <summary>
        /// A force over one fixed step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * Engine.FrameTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        static SphereCollider[] LiveSpheres()
        {
            return Object.FindObjectsOfType<SphereCollider>().Where(c => c.enabled).ToArray();
        }

        static Rigidbody BodyOf(Collider c)
        {
            return c.GetComponentInParent<Rigidbody>();
        }

        static bool Moving(Rigidbody body)
        {
            return body != null && !body.isKinematic;
        }

        /// <summary>
        /// One fixed step: bodies move, then new contacts send their messages and are pushed apart.
        /// </summary>
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                if (body.isKinematic) continue;
                body.transform.position += body.velocity * dt;
                body.velocity *= Mathf.Clamp01(1f - body.drag * dt);
            }
            SphereCollider[] spheres = LiveSpheres();
            Rigidbody[] bodies = spheres.Select(BodyOf).ToArray();
            HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < spheres.Length; i++)
            {
                for (int j = i + 1; j < spheres.Length; j++)
                {
                    SphereCollider a = spheres[i], b = spheres[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (ra != null && ra == rb) continue;
                    Vector3 gap = b.transform.position - a.transform.position;
                    if (gap.magnitude >= a.radius + b.radius) continue;
                    // Triggers need a rigidbody on one side, solid contacts a moving one.
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? ra == null && rb == null : !Moving(ra) && !Moving(rb)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || a.destroyed || b.destroyed) continue;
                    if (trigger)
                    {
                        SendTo(a, "OnTriggerEnter", b);
                        SendTo(b, "OnTriggerEnter", a);
                        continue;
                    }
                    Vector3 va = ra != null ? ra.velocity : Vector3.zero;
                    Vector3 vb = rb != null ? rb.velocity : Vector3.zero;
                    Vector3 point = a.transform.position + gap.normalized * a.radius;
                    SendTo(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = va - vb, contacts = new[] { new ContactPoint { point = point } } });
                    SendTo(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = vb - va, contacts = new[] { new ContactPoint { point = point } } });
                    PushApart(a, b, ra, rb, gap);
                }
            }
            touching = now;
        }

        /// <summary>
        /// To the collider's object, and to its rigidbody's object when that is another one.
        /// </summary>
        static void SendTo(Collider c, string message, object arg)
        {
            List<GameObject> targets = new List<GameObject> { c.gameObject };
            Rigidbody body = BodyOf(c);
            if (body != null && body.gameObject != c.gameObject) targets.Add(body.gameObject);
            foreach (GameObject go in targets)
            {
                foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) Engine.Send(m, message, arg);
            }
        }

        /// <summary>
        /// Moving bodies leave the overlap and lose their closing speed, shared by mass.
        /// </summary>
        static void PushApart(SphereCollider a, SphereCollider b, Rigidbody ra, Rigidbody rb, Vector3 gap)
        {
            Vector3 normal = gap.magnitude > 1e-4f ? gap.normalized : Vector3.right;
            float overlap = a.radius + b.radius - gap.magnitude;
            bool ma = Moving(ra), mb = Moving(rb);
            float shareA = ma && mb ? rb.mass / (ra.mass + rb.mass) : ma ? 1f : 0f;
            if (ma) ra.transform.position -= normal * overlap * shareA;
            if (mb) rb.transform.position += normal * overlap * (1f - shareA);
            float closing = Vector3.Dot((ma ? ra.velocity : Vector3.zero) - (mb ? rb.velocity : Vector3.zero), normal);
            if (closing <= 0) return;
            if (ma) ra.velocity -= normal * closing * shareA;
            if (mb) rb.velocity += normal * closing * (1f - shareA);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);
        }

        /// <summary>
        /// The nearest enabled sphere on the mask's layers, leaving out the one the ray starts in.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 dir = direction.normalized;
            foreach (SphereCollider s in LiveSpheres())
            {
                if ((layerMask & (1 << s.gameObject.layer)) == 0) continue;
                if (s.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                Vector3 toCentre = s.transform.position - origin;
                if (toCentre.magnitude <= s.radius) continue;
                float along = Vector3.Dot(toCentre, dir);
                float side2 = toCentre.magnitude * toCentre.magnitude - along * along;
                if (along < 0 || side2 > s.radius * s.radius) continue;
                float distance = along - Mathf.Sqrt(s.radius * s.radius - side2);
                if (distance > maxDistance || distance >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { collider = s, point = origin + dir * distance, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }
}
