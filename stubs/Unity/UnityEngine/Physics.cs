// Stand-in for the engine's (Unity 4) physics, plain: a Rigidbody moves by its velocity (and gravity when
// used) each fixed step; colliders are boxes from their size and transform; overlaps send OnTriggerEnter/
// Stay/Exit (a trigger involved) or OnCollisionEnter/Stay/Exit to both objects, where one of them has a
// Rigidbody. A moving (non-kinematic) body overlapping a solid collider of a static or kinematic one is
// pushed out along x or y, whichever is less deep, to 0.01 inside (so they still touch), and its velocity
// into the surface is zeroed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            float dt = Time.fixedDeltaTime;
            velocity += mode == ForceMode.Force ? f * (dt / mass) : mode == ForceMode.Acceleration ? f * dt
                      : mode == ForceMode.Impulse ? f / mass : f;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        internal virtual Vector3 Size { get { return Vector3.one; } }
        internal virtual Vector3 Offset { get { return Vector3.zero; } }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        internal Vector3 Center { get { return transform.TransformPoint(Offset); } }
        /// <summary>How deep the two boxes overlap on each axis (negative: apart).</summary>
        internal Vector3 Depth(Collider o)
        {
            // The box extents ignore the transforms' rotation, so a turned box tests as if
            // unturned; Unity's colliders turn with their objects.
            Vector3 a = Center, b = o.Center;
            Vector3 sa = Vector3.Scale(Size, transform.lossyScale), sb = Vector3.Scale(o.Size, o.transform.lossyScale);
            return new Vector3((Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 - Math.Abs(a.x - b.x), (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2 - Math.Abs(a.y - b.y),
                (Math.Abs(sa.z) + Math.Abs(sb.z)) / 2 - Math.Abs(a.z - b.z));
        }
        internal bool Overlaps(Collider o) { Vector3 d = Depth(o); return d.x >= 0 && d.y >= 0 && d.z >= 0; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Offset { get { return center; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        public Vector3 center = Vector3.zero;
        internal override Vector3 Size { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }
        internal override Vector3 Offset { get { return center; } }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        internal static void Reset() { touching.Clear(); }
        internal static void Forget(Collider c) { touching.RemoveWhere(p => p.Item1 == c || p.Item2 == c); }

        internal static void Step(float dt)
        {
            foreach (GameObject g in GameObject.all.ToList())
            {
                Rigidbody r = g.GetComponent<Rigidbody>();
                if (r == null || r.isKinematic || !g.activeInHierarchy) continue;
                if (r.useGravity) r.velocity += gravity * dt;
                g.transform.position += r.velocity * dt;
            }
            List<Collider> live = GameObject.all.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
                    // Every overlapping pair with at least one body is recorded, so a kinematic
                    // body against a static collider gets OnCollision messages here. Unity sends
                    // collision messages only when a non-kinematic body is involved.
                    now.Add(Tuple.Create(a, b));
                    bool ma = ra != null && !ra.isKinematic, mb = rb != null && !rb.isKinematic;
                    // Two moving bodies are never pushed apart here; they pass through each other
                    // and only get messages, where Unity resolves the contact between them.
                    if (ma != mb && !a.isTrigger && !b.isTrigger) Push(ma ? a : b, ma ? b : a);
                }
            foreach (var p in now) Send(p, touching.Contains(p) ? "Stay" : "Enter");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Send(p, "Exit");
            touching = now;
        }

        static void Push(Collider m, Collider s)
        {
            Vector3 d = m.Depth(s), c = m.Center - s.Center;
            Rigidbody r = m.attachedRigidbody;
            if (d.x < d.y)
            {
                r.transform.position += new Vector3(Math.Sign(c.x) * Math.Max(d.x - 0.01f, 0), 0, 0);
                if (r.velocity.x * c.x < 0) r.velocity.x = 0;
            }
            else
            {
                r.transform.position += new Vector3(0, Math.Sign(c.y) * Math.Max(d.y - 0.01f, 0), 0);
                if (r.velocity.y * c.y < 0) r.velocity.y = 0;
            }
        }

        static void Send(Tuple<Collider, Collider> p, string phase)
        {
            Collider a = p.Item1, b = p.Item2;
            if (a.isTrigger || b.isTrigger)
            {
                if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
                if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
