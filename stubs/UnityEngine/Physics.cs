// A plain stand-in of the Unity engine, not the engine: box colliders, rays, a character controller,
// rigidbodies and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public float distance;
    }

    /// <summary>An axis-aligned box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;
        /// <summary>
        /// The box ignores the object's rotation and localScale in this stub, unlike a Unity
        /// BoxCollider, which turns and scales with its transform.
        /// </summary>
        internal Vector3 min { get { return transform.position - size * 0.5f; } }
        internal Vector3 max { get { return transform.position + size * 0.5f; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = min, b = max, c = other.min, d = other.max;
            return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
        }

        internal IEnumerable<Collider> Solids()
        {
            return Engine.Live<Collider>().Where(c => c != this && !c.isTrigger).ToList();
        }

        /// <summary>Puts the box on top of whatever solid it sank into from above, and says what that was.</summary>
        internal Collider Land(float bottomBefore)
        {
            foreach (Collider ground in Solids())
                if (Overlaps(ground) && ground.max.y <= bottomBefore + 0.05f)
                {
                    Vector3 p = transform.position;
                    p.y = ground.max.y + size.y / 2;
                    transform.position = p;
                    return ground;
                }
            return null;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        float fallingSpeed;

        /// <summary>Moves at the horizontal speed for one frame, under its own gravity; the given y is ignored.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            List<Collider> touched = new List<Collider>();
            Vector3 start = transform.position;
            transform.position = start + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            foreach (Collider solid in Solids())
                if (Overlaps(solid) && solid.max.y > min.y + 0.05f)
                {
                    touched.Add(solid);
                    transform.position = start;
                }
            fallingSpeed = (isGrounded ? 0 : fallingSpeed) + Physics.gravity.y * Time.deltaTime;
            float bottom = min.y;
            transform.position += Vector3.up * fallingSpeed * Time.deltaTime;
            Collider ground = Land(bottom);
            isGrounded = ground;
            if (isGrounded) touched.Add(ground);
            foreach (Collider c in touched) gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = c });
            return isGrounded;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
    }

    /// <summary>A body of mass 1 that falls under gravity and stops on the ground.</summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// angularVelocity and the FreezeRotation flags are stored but never used in this stub,
        /// unlike Unity, which turns the body by them.
        /// </summary>
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
        public void MovePosition(Vector3 position) { transform.position = position; }

        internal void Step(float deltaTime)
        {
            if (useGravity) velocity += Physics.gravity * deltaTime;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            Collider own = GetComponent<Collider>();
            float bottom = own ? own.min.y : 0;
            transform.position += velocity * deltaTime;
            if (own && !own.isTrigger && velocity.y <= 0 && own.Land(bottom)) velocity.y = 0;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        /// <summary>The nearest collider on the layers of the mask that the ray meets within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            Vector3 dir = direction.normalized;
            foreach (Collider c in Engine.Live<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // near starts at 0, so a ray starting inside a box hits it at distance 0 here,
                // unlike Unity, whose raycasts miss colliders that contain the origin.
                float near = 0, far = maxDistance;
                Vector3 lo = c.min, hi = c.max;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (Math.Abs(dir[axis]) < 1e-8f)
                    {
                        if (origin[axis] < lo[axis] || origin[axis] > hi[axis]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[axis] - origin[axis]) / dir[axis], t2 = (hi[axis] - origin[axis]) / dir[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = near, point = origin + dir * near, collider = c };
            }
            return hitInfo.collider;
        }

        internal static void Reset() { touching.Clear(); }

        /// <summary>Moves the rigidbodies, then sends OnTriggerEnter or OnTriggerStay to both sides of each trigger overlap.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>().ToList()) body.Step(deltaTime);
            List<Collider> all = Engine.Live<Collider>().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any overlapping pair with a trigger is messaged here, with or without a
                    // Rigidbody on either side, unlike Unity, which needs a Rigidbody on one of
                    // them.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    a.gameObject.SendMessage(message, b);
                    b.gameObject.SendMessage(message, a);
                }
            // Pairs that stop overlapping are just dropped here, so no OnTriggerExit is ever sent,
            // unlike Unity.
            touching = now;
        }
    }
}
