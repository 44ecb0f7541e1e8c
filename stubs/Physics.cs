// Stand-in for the engine's physics (UnityEngine), not a physics engine: rigidbodies integrate forces,
// torques, gravity and drag into their pose each fixed step; colliders have world bounds whose overlaps
// send the collision and trigger messages; rays hit those bounds; joints keep their settings and pull
// gently toward their targets. Written for this project's scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public bool useGravity = true, isKinematic;
        public Vector3 velocity, angularVelocity;
        /// <summary>
        /// Stored but never read by this stub, so the transform is never smoothed; in Unity,
        /// Interpolate and Extrapolate smooth the transform between fixed steps.
        /// </summary>
        public RigidbodyInterpolation interpolation;
        [NonSerialized] Vector3 force, torque, impulse, angularImpulse;
        [NonSerialized] bool sleeping;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// Always the transform's position in this stub, whereas Unity places the centre of mass
        /// from the body's colliders, or from centerOfMass when that is set.
        /// </summary>
        public Vector3 worldCenterOfMass { get { return transform.position; } }

        /// <summary>The diagonal of the inertia tensor in the body's own axes, as a solid box the size of the body's collider (a unit cube without one).</summary>
        public Vector3 inertiaTensor
        {
            get
            {
                Collider c = gameObject.GetComponent<Collider>();
                Vector3 s = Vector3.Scale(c != null ? c.LocalBox.size : Vector3.one, transform.lossyScale);
                return mass / 12f * new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y);
            }
        }

        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: force += f / mass; break;
                case ForceMode.Acceleration: force += f; break;
                case ForceMode.Impulse: impulse += f / mass; break;
                case ForceMode.VelocityChange: impulse += f; break;
            }
        }
        public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }

        public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
        public void AddTorque(Vector3 t, ForceMode mode)
        {
            sleeping = false;
            Vector3 inertia = mode == ForceMode.Force || mode == ForceMode.Impulse ? inertiaTensor : Vector3.one;
            Vector3 l = Quaternion.Inverse(rotation) * t;
            Vector3 a = rotation * new Vector3(Div(l.x, inertia.x), Div(l.y, inertia.y), Div(l.z, inertia.z));
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration) torque += a; else angularImpulse += a;
        }
        static float Div(float a, float b) { return b <= 0f ? 0f : a / b; }
        public void AddRelativeTorque(Vector3 t) { AddRelativeTorque(t, ForceMode.Force); }
        public void AddRelativeTorque(Vector3 t, ForceMode mode) { AddTorque(transform.TransformDirection(t), mode); }

        public void AddForceAtPosition(Vector3 f, Vector3 at) { AddForceAtPosition(f, at, ForceMode.Force); }
        public void AddForceAtPosition(Vector3 f, Vector3 at, ForceMode mode)
        {
            AddForce(f, mode);
            AddTorque(Vector3.Cross(at - worldCenterOfMass, f), mode);
        }

        public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; force = torque = impulse = angularImpulse = Vector3.zero; }

        internal void Step(float dt)
        {
            if (isKinematic || sleeping) { force = torque = impulse = angularImpulse = Vector3.zero; return; }
            Vector3 g = useGravity ? Physics.gravity : Vector3.zero;
            velocity += (force + g) * dt + impulse;
            angularVelocity += torque * dt + angularImpulse;
            force = torque = impulse = angularImpulse = Vector3.zero;
            velocity *= Mathf.Clamp01(1f - drag * dt);
            angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        /// <summary>The box in local space that this collider covers, before the transform.</summary>
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
        /// <summary>Where the local box is placed in the world.</summary>
        internal virtual Matrix4x4 Placement { get { return transform.localToWorldMatrix; } }
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBox;
                Matrix4x4 m = Placement;
                var b = new Bounds(m.MultiplyPoint3x4(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 e = local.extents;
                    b.Encapsulate(m.MultiplyPoint3x4(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                }
                return b;
            }
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Bounds LocalBox { get { return new Bounds(center, size); } }
    }
    /// <summary>
    /// Adds nothing to Collider, so it covers the transform's unit box; a Unity MeshCollider takes
    /// its shape from its mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2f;
        public Vector3 center;
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f)); } }
        /// <summary>The capsule stays upright whatever the transform's rotation.</summary>
        internal override Matrix4x4 Placement { get { return Matrix4x4.TRS(transform.position, Quaternion.identity, transform.lossyScale); } }

        /// <summary>Moves by the given step, stopping against the colliders in the way, and reports where it touched.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            collisionFlags = CollisionFlags.None;
            transform.position = start + motion;
            foreach (Collider other in Physics.Colliders())
            {
                if (other == this || other.isTrigger || Physics.Ignored(this, other)) continue;
                Bounds a = bounds, b = other.bounds;
                if (!Physics.Overlap(a, b, 0f, out Vector3 push) || push == Vector3.zero) continue;
                transform.position += push;
                if (push.y > 0f) collisionFlags |= CollisionFlags.Below;
                else if (push.y < 0f) collisionFlags |= CollisionFlags.Above;
                else collisionFlags |= CollisionFlags.Sides;
            }
            velocity = Time.deltaTime > 0f ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
        public bool SimpleMove(Vector3 speed)
        {
            float fall = isGrounded ? 0f : velocity.y;
            Move(new Vector3(speed.x, fall + Physics.gravity.y * Time.deltaTime, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public const int DefaultRaycastLayers = ~4;
        /// <summary>How near two boxes count as touching, so a body resting on another stays in contact.</summary>
        const float Skin = 0.01f;
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        internal static void Reset() { ignored.Clear(); touching.Clear(); gravity = new Vector3(0f, -9.81f, 0f); }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }
        internal static bool Ignored(Collider a, Collider b) { return ignored.Contains((a, b)); }

        internal static IEnumerable<Collider> Colliders()
        {
            return Host.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
        }

        /// <summary>True when the boxes overlap (within skin); push moves a out of b along the shallowest axis.</summary>
        internal static bool Overlap(Bounds a, Bounds b, float skin, out Vector3 push)
        {
            push = Vector3.zero;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float up = b.max[i] - a.min[i], down = a.max[i] - b.min[i];
                if (up < -skin || down < -skin) return false;
                float depth = Mathf.Min(up, down);
                if (depth < best) { best = depth; push = Vector3.zero; push[i] = up < down ? Mathf.Max(up, 0f) : -Mathf.Max(down, 0f); }
            }
            return true;
        }

        /// <summary>One fixed step: bodies move, joints pull, then overlapping colliders send their messages.</summary>
        internal static void Step(float dt)
        {
            var all = Host.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Joint j in all.OfType<Joint>()) j.Drive(dt);
            foreach (Rigidbody r in all.OfType<Rigidbody>()) r.Step(dt);
            foreach (Joint j in all.OfType<Joint>()) j.Limit();
            Contacts();
        }

        static void Contacts()
        {
            List<Collider> cs = Colliders().ToList();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cs.Count; i++)
                for (int k = i + 1; k < cs.Count; k++)
                {
                    Collider a = cs[i], b = cs[k];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb || Ignored(a, b)) continue;
                    // Any pair that includes a CharacterController is dropped here, so it gets no
                    // trigger messages from this stub; in Unity, a character controller moving
                    // into a trigger does raise OnTrigger messages.
                    if (a is CharacterController || b is CharacterController) continue;
                    // Pairs are compared by their world axis-aligned boxes, so rotated or round
                    // shapes touch sooner here than the real shapes do in Unity.
                    if (!Overlap(a.bounds, b.bounds, Skin, out Vector3 push) || Jointed(ra, rb) || Jointed(rb, ra)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    if (!trigger) Separate(ra, rb, push);
                    now[(a, b)] = trigger;
                }
            var before = touching;
            touching = now;
            foreach (var pair in now)
            {
                string phase = before.ContainsKey(pair.Key) ? "Stay" : "Enter";
                Tell(pair.Key.Item1, pair.Key.Item2, pair.Value, phase);
            }
            foreach (var pair in before)
                if (!now.ContainsKey(pair.Key) && !pair.Key.Item1.destroyed && !pair.Key.Item2.destroyed)
                    Tell(pair.Key.Item1, pair.Key.Item2, pair.Value, "Exit");
        }

        /// <summary>True when a joint on a connects it to b without enableCollision: such bodies do not collide.</summary>
        static bool Jointed(Rigidbody a, Rigidbody b)
        {
            return a != null && b != null && a.gameObject.GetComponents<Joint>().Any(j => j.connectedBody == b && !j.enableCollision);
        }

        /// <summary>Moves a free body out of a fixed one and stops it going further in, the only collision response kept.</summary>
        static void Separate(Rigidbody ra, Rigidbody rb, Vector3 push)
        {
            bool freeA = ra != null && !ra.isKinematic, freeB = rb != null && !rb.isKinematic;
            // Two free bodies are not pushed apart here and only the collision messages are sent,
            // whereas Unity resolves the overlap between them; there is also no bounce or
            // friction.
            if (freeA == freeB) return;
            Rigidbody body = freeA ? ra : rb;
            Vector3 p = freeA ? push : -push;
            if (p == Vector3.zero) return;
            body.transform.position += p;
            Vector3 n = p.normalized;
            float into = Vector3.Dot(body.velocity, n);
            if (into < 0f) body.velocity -= n * into;
        }

        static void Tell(Collider a, Collider b, bool trigger, string phase)
        {
            if (trigger)
            {
                Deliver(a, "OnTrigger" + phase, b);
                Deliver(b, "OnTrigger" + phase, a);
                return;
            }
            Deliver(a, "OnCollision" + phase, Collide(a, b, phase));
            Deliver(b, "OnCollision" + phase, Collide(b, a, phase));
        }
        static void Deliver(Collider to, string message, object value)
        {
            Host.Send(to.gameObject, message, value);
            Rigidbody r = to.attachedRigidbody;
            if (r != null && r.gameObject != to.gameObject) Host.Send(r.gameObject, message, value);
        }
        static Collision Collide(Collider self, Collider other, string phase)
        {
            var c = new Collision
            {
                collider = other,
                contacts = new ContactPoint[0],
            };
            if (phase != "Exit")
            {
                Bounds a = self.bounds, b = other.bounds;
                Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max);
                // Always one point, the middle of the boxes' overlap, where Unity reports the
                // actual contact points.
                c.contacts = new[] { new ContactPoint { point = (lo + hi) * 0.5f } };
            }
            return c;
        }

        internal static bool Hit(Collider c, Ray ray, float distance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Bounds b = c.bounds;
            if (b.Contains(ray.origin) || !b.IntersectRay(ray, out float d) || d > distance) return false;
            Vector3 p = ray.GetPoint(d);
            hit = new RaycastHit { point = p, distance = d, collider = c };
            return true;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Hit(c, ray, distance, out RaycastHit h)) hits.Add(h);
            // Sorted nearest first here; Unity does not promise any order for RaycastAll results.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(new Ray(origin, direction), distance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }
    }

    public struct JointMotor { public float targetVelocity, force; public bool freeSpin; }
    public struct JointSpring { public float spring, damper, targetPosition; }
    public struct JointLimits { public float min, max; }
    public enum RotationDriveMode { XYAndZ, Slerp }
    public struct JointDrive { public float positionSpring; }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor, connectedAnchor, axis = Vector3.right;
        /// <summary>
        /// Stored but never checked, so joints in this stub never break; Unity breaks a joint when
        /// the force or torque on it exceeds these values.
        /// </summary>
        public float breakForce = Mathf.Infinity, breakTorque = Mathf.Infinity;
        public bool enableCollision;
        [NonSerialized] internal Quaternion? rest;

        /// <summary>The rotation of this body relative to the connected body (or the world).</summary>
        internal Quaternion Relative { get { return connectedBody == null ? transform.rotation : Quaternion.Inverse(connectedBody.transform.rotation) * transform.rotation; } }
        internal Quaternion Rest { get { if (!rest.HasValue) rest = Relative; return rest.Value; } }
        internal Vector3 WorldAxis { get { return transform.TransformDirection(axis).normalized; } }

        internal virtual void Drive(float dt) { Quaternion unused = Rest; }
        /// <summary>After the bodies moved: holds the joint inside its limits.</summary>
        internal virtual void Limit() { }

        /// <summary>Turns the body about a world axis toward an angular speed (radians a second) as far as a torque allows in this step.</summary>
        internal void Spin(Vector3 worldAxis, float targetSpeed, float maxTorque, float dt)
        {
            Rigidbody r = GetComponent<Rigidbody>();
            if (r == null || r.isKinematic) return;
            float now = Vector3.Dot(r.angularVelocity, worldAxis);
            float change = Mathf.Clamp(targetSpeed - now, -maxTorque * dt / r.mass, maxTorque * dt / r.mass);
            r.angularVelocity += worldAxis * change;
        }
    }

    public class HingeJoint : Joint
    {
        public JointMotor motor;
        public JointSpring spring;
        public JointLimits limits;
        public bool useMotor, useSpring, useLimits;

        /// <summary>The angle in degrees about the axis that the body has turned from its rest pose relative to the connected body.</summary>
        public float angle
        {
            get
            {
                Quaternion d = Quaternion.Inverse(Rest) * Relative;
                d.ToAngleAxis(out float deg, out Vector3 ax);
                if (deg > 180f) deg -= 360f;
                return deg * Vector3.Dot(ax, axis.normalized);
            }
        }
        public float velocity
        {
            get { Rigidbody r = GetComponent<Rigidbody>(); return r == null ? 0f : Vector3.Dot(r.angularVelocity, WorldAxis) * Mathf.Rad2Deg; }
        }

        internal override void Drive(float dt)
        {
            base.Drive(dt);
            if (useMotor) Spin(WorldAxis, motor.targetVelocity * Mathf.Deg2Rad, motor.force, dt);
            else if (useSpring && spring.spring > 0f)
                Spin(WorldAxis, (spring.targetPosition - angle) * Mathf.Deg2Rad / Mathf.Max(dt, 0.1f), spring.spring, dt);
        }

        /// <summary>Turns the body back to the nearer limit and stops its spin further out.</summary>
        internal override void Limit()
        {
            Rigidbody r = GetComponent<Rigidbody>();
            if (!useLimits || r == null || r.isKinematic) return;
            float a = angle, to = Mathf.Clamp(a, limits.min, limits.max);
            if (a == to) return;
            Vector3 ax = WorldAxis;
            transform.rotation = Quaternion.AngleAxis(to - a, ax) * transform.rotation;
            float w = Vector3.Dot(r.angularVelocity, ax);
            if (w > 0f == a > to) r.angularVelocity -= ax * w;
        }
    }

    /// <summary>
    /// Empty in this stub, so it does not hold the two bodies together as a Unity FixedJoint does.
    /// </summary>
    public class FixedJoint : Joint { }

    public class SpringJoint : Joint
    {
        public float spring = 2f, damper = 0.2f, maxDistance;
        /// <summary>Past maxDistance the spring pulls this body and the connected body toward each other, whichever of them is free.</summary>
        internal override void Drive(float dt)
        {
            base.Drive(dt);
            Rigidbody r = GetComponent<Rigidbody>();
            bool free = r != null && !r.isKinematic, pulled = connectedBody != null && !connectedBody.isKinematic;
            if (!free && !pulled) return;
            Vector3 target = connectedBody != null ? connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor;
            Vector3 d = target - transform.TransformPoint(anchor);
            float stretch = d.magnitude - maxDistance;
            if (stretch <= 0f) return;
            Vector3 relative = (r != null ? r.velocity : Vector3.zero) - (connectedBody != null ? connectedBody.velocity : Vector3.zero);
            Vector3 f = d.normalized * stretch * spring - relative * damper;
            if (free) r.AddForce(f);
            if (pulled) connectedBody.AddForce(-f);
        }
    }

    public class ConfigurableJoint : Joint
    {
        public Quaternion targetRotation = Quaternion.identity;
        public Vector3 targetPosition;
        /// <summary>
        /// Only positionSpring is used, and it acts as a cap on the velocity change per step rather
        /// than as a damped spring; Unity's drives also have a damper and a maximum force.
        /// </summary>
        public JointDrive xDrive, yDrive, zDrive, angularXDrive, angularYZDrive, slerpDrive;
        public RotationDriveMode rotationDriveMode;

        [NonSerialized] Vector3? restPoint;

        /// <summary>The position drives move the body toward targetPosition, an offset in the joint's frame from its rest place.</summary>
        void DrivePosition(float dt)
        {
            Rigidbody r = GetComponent<Rigidbody>();
            float strength = Mathf.Max(xDrive.positionSpring, Mathf.Max(yDrive.positionSpring, zDrive.positionSpring));
            Transform c = connectedBody == null ? null : connectedBody.transform;
            if (!restPoint.HasValue) restPoint = c == null ? transform.position : Quaternion.Inverse(c.rotation) * (transform.position - c.position);
            if (r == null || r.isKinematic || strength <= 0f) return;
            Vector3 goal = restPoint.Value + Rest * targetPosition;
            if (c != null) goal = c.position + c.rotation * goal;
            Vector3 change = (goal - transform.position) / Mathf.Max(dt, 0.1f) - r.velocity;
            float most = strength * dt / r.mass;
            r.velocity += change.magnitude > most ? change.normalized * most : change;
        }

        /// <summary>The rotation drives turn the body toward targetRotation, given in the joint's frame from its rest pose.</summary>
        internal override void Drive(float dt)
        {
            base.Drive(dt);
            DrivePosition(dt);
            float strength = rotationDriveMode == RotationDriveMode.Slerp ? slerpDrive.positionSpring : Mathf.Max(angularXDrive.positionSpring, angularYZDrive.positionSpring);
            if (strength <= 0f) return;
            Quaternion goal = Rest * Quaternion.Inverse(targetRotation);
            Quaternion d = goal * Quaternion.Inverse(Relative);
            d.ToAngleAxis(out float deg, out Vector3 ax);
            if (deg > 180f) deg -= 360f;
            if (Mathf.Abs(deg) < 0.01f) return;
            Vector3 worldAx = connectedBody == null ? ax : connectedBody.transform.TransformDirection(ax);
            Spin(worldAx.normalized, deg * Mathf.Deg2Rad / Mathf.Max(dt, 0.1f), strength, dt);
        }
    }
}
