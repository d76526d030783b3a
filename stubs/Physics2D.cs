// Stand-in for Unity's 2D physics (Rigidbody2D, ForceMode2D, Collider2D, BoxCollider2D, CircleCollider2D,
// Collision2D, Physics2D), kept plain: each step bodies move by their velocity (forces, torque, drag), then the
// overlapping box/circle colliders are found and get OnTrigger/OnCollision Enter/Stay/Exit 2D; the collider
// under the mouse gets the OnMouse messages. There is no contact solver: solid colliders report touching but
// do not push each other apart. Layer pairs set apart by IgnoreLayerCollision (the project's layer collision
// matrix) never touch.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    /// <summary>
    /// A body moved by the physics step. Dynamic bodies take forces and torque (scaled by mass and by the
    /// rotational inertia of their colliders) and lose speed to drag; kinematic ones move only by the velocity
    /// that scripts give them. Velocity is in world units per second, angular velocity in degrees per second
    /// about z. Gravity is not simulated.
    /// </summary>
    public class Rigidbody2D : Component
    {
        float bodyMass = 1f;
        float linearDrag;
        float rotationDrag = 0.05f;
        public bool isKinematic;

        // Motion is not part of a copy (Instantiate): a new body starts at rest.
        [NonSerialized] Vector2 linearVelocity;
        [NonSerialized] float rotationVelocity;
        [NonSerialized] Vector2 pendingForce;
        [NonSerialized] float pendingTorque;

        public float mass
        {
            get { return bodyMass; }
            set { bodyMass = Mathf.Max(value, 0.0001f); }
        }

        public float drag
        {
            get { return linearDrag; }
            set { linearDrag = Mathf.Max(value, 0f); }
        }

        public float angularDrag
        {
            get { return rotationDrag; }
            set { rotationDrag = Mathf.Max(value, 0f); }
        }

        public Vector2 velocity
        {
            get { return linearVelocity; }
            set { linearVelocity = value; }
        }

        public float angularVelocity
        {
            get { return rotationVelocity; }
            set { rotationVelocity = value; }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode2D.Impulse) linearVelocity += force / bodyMass;
            else pendingForce += force;
        }

        /// <summary>A force given in the body's own axes (its rotation about z).</summary>
        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force)
        {
            AddForce(ToWorld(relativeForce), mode);
        }

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode2D.Impulse)
            {
                float inertia = Inertia();
                if (inertia > 0f) rotationVelocity += torque / inertia * Mathf.Rad2Deg;
            }
            else pendingTorque += torque;
        }

        /// <summary>Velocity of a world point moving with the body: the linear velocity plus the spin about the
        /// body's position.</summary>
        public Vector2 GetPointVelocity(Vector2 point)
        {
            Vector3 p = transform.position;
            float w = rotationVelocity * Mathf.Deg2Rad;
            float rx = point.x - p.x, ry = point.y - p.y;
            return new Vector2(linearVelocity.x - w * ry, linearVelocity.y + w * rx);
        }

        Vector2 ToWorld(Vector2 local)
        {
            float a = transform.eulerAngles.z * Mathf.Deg2Rad;
            float c = Mathf.Cos(a), s = Mathf.Sin(a);
            return new Vector2(local.x * c - local.y * s, local.x * s + local.y * c);
        }

        /// <summary>Rotational inertia about the body's position from the enabled colliders on its object, the
        /// mass shared among them by area. Zero (no turning by torque) without colliders.</summary>
        float Inertia()
        {
            Collider2D[] colliders = gameObject.GetComponents<Collider2D>();
            float totalArea = 0f;
            foreach (Collider2D c in colliders) if (c.enabled) totalArea += c.Area();
            if (totalArea <= 0f) return 0f;
            Vector3 center = transform.position;
            float inertia = 0f;
            foreach (Collider2D c in colliders)
            {
                if (!c.enabled) continue;
                float share = bodyMass * c.Area() / totalArea;
                Vector3 at = transform.TransformPoint(c.offset);
                float d2 = (at.x - center.x) * (at.x - center.x) + (at.y - center.y) * (at.y - center.y);
                inertia += share * (c.ShapeInertiaPerMass() + d2);
            }
            return inertia;
        }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                linearVelocity += pendingForce * (dt / bodyMass);
                if (pendingTorque != 0f)
                {
                    float inertia = Inertia();
                    if (inertia > 0f) rotationVelocity += pendingTorque / inertia * dt * Mathf.Rad2Deg;
                }
                linearVelocity *= 1f / (1f + dt * linearDrag);
                rotationVelocity *= 1f / (1f + dt * rotationDrag);
            }
            pendingForce = Vector2.zero;
            pendingTorque = 0f;
            if (linearVelocity.x != 0f || linearVelocity.y != 0f)
            {
                Vector3 p = transform.position;
                transform.position = new Vector3(p.x + linearVelocity.x * dt, p.y + linearVelocity.y * dt, p.z);
            }
            if (rotationVelocity != 0f)
                transform.rotation = Quaternion.Euler(0f, 0f, rotationVelocity * dt) * transform.rotation;
        }

        /// <summary>Deactivating the object takes the body out of the simulation; Unity builds it anew, at rest,
        /// when the object is activated again (a pooled bullet does not keep its last flight's speed).</summary>
        internal void Rest()
        {
            linearVelocity = Vector2.zero;
            rotationVelocity = 0f;
            pendingForce = Vector2.zero;
            pendingTorque = 0f;
        }
    }

    /// <summary>Base of the 2D colliders: a shape placed by the object's transform (position, rotation about z,
    /// scale) and its offset.</summary>
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        // Order of first sight by the physics step, so each pair is reported in a stable order.
        [NonSerialized] internal int order;

        internal abstract float Area();

        internal abstract float ShapeInertiaPerMass();

        internal abstract Shape WorldShape();

        internal Vector2 WorldCenter()
        {
            Vector3 c = transform.TransformPoint(offset);
            return new Vector2(c.x, c.y);
        }

        internal Vector2 AbsScale()
        {
            Vector3 s = transform.lossyScale;
            return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override float Area()
        {
            Vector2 s = AbsScale();
            return Mathf.Abs(size.x * s.x * size.y * s.y);
        }

        internal override float ShapeInertiaPerMass()
        {
            Vector2 s = AbsScale();
            float w = size.x * s.x, h = size.y * s.y;
            return (w * w + h * h) / 12f;
        }

        internal override Shape WorldShape()
        {
            Vector2 s = AbsScale();
            float a = transform.eulerAngles.z * Mathf.Deg2Rad;
            return Shape.Box(WorldCenter(), Mathf.Abs(size.x) * s.x / 2f, Mathf.Abs(size.y) * s.y / 2f, a);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        float WorldRadius()
        {
            Vector2 s = AbsScale();
            return Mathf.Abs(radius) * Mathf.Max(s.x, s.y);
        }

        internal override float Area()
        {
            float r = WorldRadius();
            return Mathf.PI * r * r;
        }

        internal override float ShapeInertiaPerMass()
        {
            float r = WorldRadius();
            return r * r / 2f;
        }

        internal override Shape WorldShape()
        {
            return Shape.Circle(WorldCenter(), WorldRadius());
        }
    }

    /// <summary>What a script's OnCollision...2D gets: the other side of the contact.</summary>
    public class Collision2D
    {
        readonly Collider2D other;

        internal Collision2D(Collider2D other) { this.other = other; }

        public Collider2D collider { get { return other; } }

        public GameObject gameObject { get { return other.gameObject; } }

        public Transform transform { get { return other.gameObject.transform; } }
    }

    /// <summary>A collider's shape in world space: a circle or a rotated rectangle.</summary>
    internal struct Shape
    {
        public bool circle;
        public float cx, cy;     // center
        public float r;          // circle radius
        public float hx, hy;     // box half extents along its axes
        public float ux, uy;     // box x axis (unit); its y axis is (-uy, ux)
        public float minX, minY, maxX, maxY;

        public static Shape Circle(Vector2 c, float r)
        {
            return new Shape
            {
                circle = true, cx = c.x, cy = c.y, r = r,
                minX = c.x - r, maxX = c.x + r, minY = c.y - r, maxY = c.y + r
            };
        }

        public static Shape Box(Vector2 c, float hx, float hy, float angle)
        {
            float ux = Mathf.Cos(angle), uy = Mathf.Sin(angle);
            float ex = Mathf.Abs(ux) * hx + Mathf.Abs(uy) * hy;
            float ey = Mathf.Abs(uy) * hx + Mathf.Abs(ux) * hy;
            return new Shape
            {
                cx = c.x, cy = c.y, hx = hx, hy = hy, ux = ux, uy = uy,
                minX = c.x - ex, maxX = c.x + ex, minY = c.y - ey, maxY = c.y + ey
            };
        }

        public bool Contains(float px, float py)
        {
            float dx = px - cx, dy = py - cy;
            if (circle) return dx * dx + dy * dy <= r * r;
            float lx = dx * ux + dy * uy, ly = -dx * uy + dy * ux;
            return Mathf.Abs(lx) <= hx && Mathf.Abs(ly) <= hy;
        }

        public static bool Overlap(ref Shape a, ref Shape b)
        {
            if (a.maxX <= b.minX || b.maxX <= a.minX || a.maxY <= b.minY || b.maxY <= a.minY) return false;
            if (a.circle && b.circle)
            {
                float dx = a.cx - b.cx, dy = a.cy - b.cy, rr = a.r + b.r;
                return dx * dx + dy * dy < rr * rr;
            }
            if (a.circle) return CircleBox(ref a, ref b);
            if (b.circle) return CircleBox(ref b, ref a);
            return BoxBox(ref a, ref b);
        }

        static bool CircleBox(ref Shape c, ref Shape box)
        {
            float dx = c.cx - box.cx, dy = c.cy - box.cy;
            float lx = dx * box.ux + dy * box.uy, ly = -dx * box.uy + dy * box.ux;
            float qx = Mathf.Clamp(lx, -box.hx, box.hx), qy = Mathf.Clamp(ly, -box.hy, box.hy);
            float ex = lx - qx, ey = ly - qy;
            return ex * ex + ey * ey < c.r * c.r;
        }

        static bool BoxBox(ref Shape a, ref Shape b)
        {
            // Separating axis test on the two axes of each box.
            return !Separated(ref a, ref b, a.ux, a.uy) && !Separated(ref a, ref b, -a.uy, a.ux)
                && !Separated(ref a, ref b, b.ux, b.uy) && !Separated(ref a, ref b, -b.uy, b.ux);
        }

        static bool Separated(ref Shape a, ref Shape b, float axisX, float axisY)
        {
            float distance = Mathf.Abs((b.cx - a.cx) * axisX + (b.cy - a.cy) * axisY);
            return distance >= a.Extent(axisX, axisY) + b.Extent(axisX, axisY);
        }

        float Extent(float axisX, float axisY)
        {
            return hx * Mathf.Abs(ux * axisX + uy * axisY) + hy * Mathf.Abs(-uy * axisX + ux * axisY);
        }
    }

    public static class Physics2D
    {
        /// <summary>Two colliders in the order the step first saw them; compared by reference (a destroyed
        /// collider equals null under Unity's rule, so == cannot tell two of them apart).</summary>
        struct Pair : IEquatable<Pair>
        {
            public Collider2D a, b;

            public bool Equals(Pair other) { return ReferenceEquals(a, other.a) && ReferenceEquals(b, other.b); }

            public override bool Equals(object obj) { return obj is Pair p && Equals(p); }

            public override int GetHashCode()
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) * 397
                    ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
            }
        }

        struct Entry
        {
            public Collider2D collider;
            public Rigidbody2D body;
            public Shape shape;
        }

        // Layer pairs that never touch: the layer collision matrix of the project's physics settings.
        static readonly HashSet<int> ignoredLayers = new HashSet<int>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            int key = System.Math.Min(layer1, layer2) * 32 + System.Math.Max(layer1, layer2);
            if (ignore) ignoredLayers.Add(key);
            else ignoredLayers.Remove(key);
        }

        static bool Ignored(GameObject a, GameObject b)
        {
            return ignoredLayers.Contains(System.Math.Min(a.layer, b.layer) * 32 + System.Math.Max(a.layer, b.layer));
        }

        static int nextOrder;
        // Pairs touching after the last step, and whether each was a trigger contact.
        static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();
        static GameObject mouseOver, mouseDownOn;

        /// <summary>One physics step (the engine calls it after FixedUpdate): moves the bodies, then reports
        /// the contacts that began, went on and ended.</summary>
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
                if (!body.destroyed) body.Step(dt);

            var entries = new List<Entry>();
            foreach (Collider2D c in Engine.Live<Collider2D>())
            {
                if (!c.enabled) continue;
                if (c.order == 0) c.order = ++nextOrder;
                entries.Add(new Entry { collider = c, body = c.GetComponentInParent<Rigidbody2D>(), shape = c.WorldShape() });
            }
            entries.Sort((x, y) => x.shape.minX.CompareTo(y.shape.minX));

            var now = new Dictionary<Pair, bool>();
            var found = new List<Pair>();
            for (int i = 0; i < entries.Count; i++)
            {
                Entry a = entries[i];
                for (int j = i + 1; j < entries.Count && entries[j].shape.minX < a.shape.maxX; j++)
                {
                    Entry b = entries[j];
                    // Messages need a body on at least one side; colliders of one body never touch each other.
                    if (a.body == null && b.body == null) continue;
                    if (ReferenceEquals(a.body, b.body)) continue;
                    if (Ignored(a.collider.gameObject, b.collider.gameObject)) continue;
                    bool trigger = a.collider.isTrigger || b.collider.isTrigger;
                    // A solid contact needs a dynamic body on one side.
                    if (!trigger && !Dynamic(a.body) && !Dynamic(b.body)) continue;
                    if (!Shape.Overlap(ref a.shape, ref b.shape)) continue;
                    Pair p = a.collider.order < b.collider.order
                        ? new Pair { a = a.collider, b = b.collider }
                        : new Pair { a = b.collider, b = a.collider };
                    now[p] = trigger;
                    found.Add(p);
                }
            }
            found.Sort((x, y) => x.a.order != y.a.order ? x.a.order.CompareTo(y.a.order) : x.b.order.CompareTo(y.b.order));

            var exits = new List<KeyValuePair<Pair, bool>>();
            foreach (var last in touching)
                if (!now.TryGetValue(last.Key, out bool trigger) || trigger != last.Value) exits.Add(last);
            exits.Sort((x, y) => x.Key.a.order != y.Key.a.order ? x.Key.a.order.CompareTo(y.Key.a.order) : x.Key.b.order.CompareTo(y.Key.b.order));
            var previous = touching;
            touching = now;

            foreach (var e in exits) Report(e.Key, e.Value, "Exit");
            foreach (Pair p in found)
                if (!previous.TryGetValue(p, out bool was) || was != now[p]) Report(p, now[p], "Enter");
            foreach (Pair p in found)
                if (previous.TryGetValue(p, out bool was) && was == now[p]) Report(p, now[p], "Stay");
        }

        static bool Dynamic(Rigidbody2D body) { return body != null && !body.isKinematic; }

        static void Report(Pair p, bool trigger, string phase)
        {
            if (trigger)
            {
                Tell(p.a, "OnTrigger" + phase + "2D", p.b);
                Tell(p.b, "OnTrigger" + phase + "2D", p.a);
            }
            else
            {
                Tell(p.a, "OnCollision" + phase + "2D", new Collision2D(p.b));
                Tell(p.b, "OnCollision" + phase + "2D", new Collision2D(p.a));
            }
        }

        // Only a side whose object is still there and active hears about the contact.
        static void Tell(Collider2D to, string message, object other)
        {
            GameObject go = to.gameObject;
            if (go == null || go.destroyed || !go.activeInHierarchy) return;
            Engine.Send(go, message, other);
        }

        /// <summary>The mouse messages (the engine calls it before Update): OnMouseEnter/OnMouseOver/OnMouseExit
        /// for the object whose collider is under the mouse's world point, OnMouseDown when button 0 goes down
        /// over it, and OnMouseUp on release to the object that got the Down.</summary>
        internal static void MouseEvents()
        {
            GameObject hit = null;
            Camera cam = Camera.main;
            if (cam != null) hit = ObjectUnder(cam, cam.ScreenToWorldPoint(Input.mousePosition));

            if (Input.GetMouseButtonDown(0))
            {
                mouseDownOn = hit;
                if (hit != null) Mouse(hit, "OnMouseDown");
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (mouseDownOn != null) Mouse(mouseDownOn, "OnMouseUp");
                mouseDownOn = null;
            }

            if (!ReferenceEquals(hit, mouseOver))
            {
                if (mouseOver != null) Mouse(mouseOver, "OnMouseExit");
                mouseOver = hit;
                if (hit != null) Mouse(hit, "OnMouseEnter");
            }
            if (hit != null) Mouse(hit, "OnMouseOver");
        }

        static void Mouse(GameObject go, string message)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            Engine.Send(go, message, null);
        }

        /// <summary>The object of the enabled collider (triggers too) that contains the point, the one nearest
        /// the camera along its view; among equals the one made last. Objects on layer 2 ("Ignore Raycast") are
        /// not hit.</summary>
        static GameObject ObjectUnder(Camera cam, Vector3 point)
        {
            Vector3 camPos = cam.transform.position;
            Vector3 forward = cam.transform.forward;
            Collider2D best = null;
            float bestDepth = 0f;
            foreach (Collider2D c in Engine.Live<Collider2D>())
            {
                if (!c.enabled || c.gameObject.layer == 2) continue;
                if (!c.WorldShape().Contains(point.x, point.y)) continue;
                Vector3 d = c.transform.position - camPos;
                float depth = d.x * forward.x + d.y * forward.y + d.z * forward.z;
                if (best == null || depth <= bestDepth)
                {
                    best = c;
                    bestDepth = depth;
                }
            }
            return best == null ? null : best.gameObject;
        }
    }
}
