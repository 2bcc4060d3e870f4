// Stand-in for the game engine (UnityEngine): a plain physics step with gravity, box overlaps,
// trigger and collision messages, and push-out of bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float Touch = 0.01f;
        static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

        /// <summary>
        /// Moves the bodies, then finds the pairs that started to overlap (touching counts) and
        /// sends them OnTriggerEnter or OnCollisionEnter; a body stays pushed out of solid colliders.
        /// </summary>
        internal static void Simulate(float dt)
        {
            List<Component> live = Engine.Live().SelectMany(g => g.components).ToList();
            foreach (Rigidbody body in live.OfType<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
            Collider[] all = live.OfType<Collider>().Where(c => c.enabled).ToArray();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Length; i++)
            {
                Rigidbody body = all[i].GetComponent<Rigidbody>();
                if (body == null) continue;
                for (int j = 0; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (j < i && b.GetComponent<Rigidbody>() != null)) continue;
                    int axis = 0;
                    float least = float.MaxValue;
                    Bounds ba = a.bounds, bb = b.bounds;
                    for (int k = 0; k < 3 && least >= -Touch; k++)
                    {
                        float overlap = (ba.size[k] + bb.size[k]) / 2 - Math.Abs(ba.center[k] - bb.center[k]);
                        if (overlap < least)
                        {
                            least = overlap;
                            axis = k;
                        }
                    }
                    if (least < -Touch) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (!contacts.Contains(pair)) entered.Add(pair);
                    if (!a.isTrigger && !b.isTrigger && !body.isKinematic && least > 0)
                    {
                        Vector3 push = Vector3.zero;
                        push[axis] = ba.center[axis] < bb.center[axis] ? -least : least;
                        a.transform.position += push;
                        Vector3 v = body.velocity;
                        v[axis] = 0;
                        body.velocity = v;
                    }
                }
            }
            contacts = now;
            // Only enter messages are sent: a pair that stays in contact or separates gets no
            // OnTriggerStay, OnTriggerExit, OnCollisionStay or OnCollisionExit, which Unity would
            // send.
            foreach (Tuple<Collider, Collider> pair in entered)
            {
                Collider a = pair.Item1, b = pair.Item2;
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Bounds ba = a.bounds, bb = b.bounds;
                    // The single contact point is the midpoint of the two box centres, not a point
                    // on the touching surfaces as Unity reports.
                    ContactPoint[] point = { new ContactPoint { point = (ba.center + bb.center) / 2 } };
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b, contacts = point });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = point });
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>Pushes the body away from the point, less the farther it is, within the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            // The force is added straight to velocity, so mass plays no part, unlike Unity, which
            // applies it as a force divided by the body's mass.
            velocity += (distance > 0 ? away / distance : Vector3.up) * explosionForce * (1 - distance / explosionRadius);
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    /// <summary>An axis-aligned box: rotation and scale are ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public struct LayerMask { }
}
