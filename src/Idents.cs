/*
 * Manages one ragdoll and its ghost, both found by name among this object's direct children. Awake
 * turns off collisions between adjacent limbs, indexes parts with a non-default identh2j into
 * h2js, and sizes the pose arrays from the ragdoll's child count. SaveCoords snapshots each part's
 * world pose and rigidbody velocities, indexed by its Ident.ident. AssignCoords writes that
 * snapshot back onto the ragdoll, SetGhostHere copies its pose onto the ghost, and SendAllCoords
 * flattens it into four strings. Each of these three reads whatever SaveCoords last stored.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Idents : MonoBehaviour
{
    public virtual void Main()
    {
    }

    /// <summary>
    /// Runs after the constructor, so the two names and h2js already exist. Every direct child of
    /// the ragdoll must carry an Ident, because its fields are read with no null check.
    /// </summary>
    public virtual void Awake()
    {
        UnityEngine.MonoBehaviour.print("it was created");
        // Transform.Find with a plain name searches only direct children, so the ragdoll and the
        // ghost must sit directly under this object.
        this.ragdoll = this.transform.Find(this.nameOfTheRagdoll_in_package);
        // cap is the number of ragdoll parts and the length of every pose array, so ident values
        // must run from 0 to cap - 1.
        this.cap = this.ragdoll.childCount;
        this.ghost = this.transform.Find(this.nameOfTheGhost_in_package);
        this.InternalNonCollider();
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.ragdoll);
        while (enumerator.MoveNext())
        {
            UnityEngine.Transform child = (UnityEngine.Transform) enumerator.Current;
            int h2jIndex = ((Ident) child.GetComponent(typeof(Ident))).identh2j;
            UnityRuntimeServices.Update(enumerator, child);
            // 30 is Ident's default and marks a part that is left out; any other value must be 0
            // to 9 to fit h2js. A part with identh2j 2 lands in h2js[2], and if two parts share a
            // value the later one in child order stays.
            if (h2jIndex != 30)
            {
                this.h2js[h2jIndex] = child;
                UnityRuntimeServices.Update(enumerator, child);
            }
        }
        // INPUT has one slot per h2js entry; the other four arrays have one slot per ragdoll part.
        this.INPUT = new UnityEngine.Vector3[this.numberOfH2js];
        this.vel = new UnityEngine.Vector3[this.cap];
        this.angVel = new UnityEngine.Vector3[this.cap];
        this.TR_pos = new UnityEngine.Vector3[this.cap];
        this.TR_rot = new UnityEngine.Quaternion[this.cap];
    }

    /// <summary>
    /// Looks up fifteen named limbs under the ragdoll and turns off collision for fifteen pairs of
    /// neighbours, whose colliders would otherwise collide where they meet at a joint. Every limb
    /// must be a direct child of ragdoll and have a collider, or reading the collider of a missing
    /// transform throws NullReferenceException.
    /// </summary>
    public virtual void InternalNonCollider()
    {
        string name_of_foot_left = "foot_left";
        string name_of_foot_right = "foot_right";
        string name_of_podudzie_left = "podudzie_left";
        string name_of_podudzie_right = "podudzie_right";
        string name_of_tigh_left = "tigh_left";
        string name_of_tigh_right = "tigh_right";
        string name_of_dlon_left = "dlon_left";
        string name_of_dlon_right = "dlon_right";
        string name_of_przedramie_left = "przedramie_left";
        string name_of_przedramie_right = "przedramie_right";
        string name_of_biceps_left = "biceps_left";
        string name_of_biceps_right = "biceps_right";
        string name_of_head = "head";
        string name_of_TORSO_up = "TORSO_up";
        string name_of_TORSO_low = "TORSO_low";
        UnityEngine.Transform foot_left = this.ragdoll.Find(name_of_foot_left);
        UnityEngine.Transform foot_right = this.ragdoll.Find(name_of_foot_right);
        UnityEngine.Transform podudzie_left = this.ragdoll.Find(name_of_podudzie_left);
        UnityEngine.Transform podudzie_right = this.ragdoll.Find(name_of_podudzie_right);
        UnityEngine.Transform tigh_left = this.ragdoll.Find(name_of_tigh_left);
        UnityEngine.Transform tigh_right = this.ragdoll.Find(name_of_tigh_right);
        UnityEngine.Transform dlon_left = this.ragdoll.Find(name_of_dlon_left);
        UnityEngine.Transform dlon_right = this.ragdoll.Find(name_of_dlon_right);
        UnityEngine.Transform przedramie_left = this.ragdoll.Find(name_of_przedramie_left);
        UnityEngine.Transform przedramie_right = this.ragdoll.Find(name_of_przedramie_right);
        UnityEngine.Transform biceps_left = this.ragdoll.Find(name_of_biceps_left);
        UnityEngine.Transform biceps_right = this.ragdoll.Find(name_of_biceps_right);
        UnityEngine.Transform head = this.ragdoll.Find(name_of_head);
        UnityEngine.Transform TORSO_up = this.ragdoll.Find(name_of_TORSO_up);
        UnityEngine.Transform TORSO_low = this.ragdoll.Find(name_of_TORSO_low);
        // Each leg chains foot to podudzie, podudzie to tigh, and tigh to TORSO_low. The
        // podudzie_left and podudzie_right pair also ignores the two lower legs against each
        // other.
        UnityEngine.Physics.IgnoreCollision(foot_left.collider, podudzie_left.collider);
        UnityEngine.Physics.IgnoreCollision(tigh_left.collider, podudzie_left.collider);
        UnityEngine.Physics.IgnoreCollision(tigh_left.collider, TORSO_low.collider);
        UnityEngine.Physics.IgnoreCollision(tigh_right.collider, TORSO_low.collider);
        UnityEngine.Physics.IgnoreCollision(tigh_right.collider, podudzie_right.collider);
        UnityEngine.Physics.IgnoreCollision(foot_right.collider, podudzie_right.collider);
        UnityEngine.Physics.IgnoreCollision(podudzie_left.collider, podudzie_right.collider);
        // For the upper body, TORSO_up ignores TORSO_low, head and both biceps, and each arm
        // chains biceps to przedramie to dlon. Any pair not listed, such as head with a biceps,
        // still collides.
        UnityEngine.Physics.IgnoreCollision(TORSO_up.collider, TORSO_low.collider);
        UnityEngine.Physics.IgnoreCollision(TORSO_up.collider, head.collider);
        UnityEngine.Physics.IgnoreCollision(TORSO_up.collider, biceps_left.collider);
        UnityEngine.Physics.IgnoreCollision(przedramie_left.collider, biceps_left.collider);
        UnityEngine.Physics.IgnoreCollision(przedramie_left.collider, dlon_left.collider);
        UnityEngine.Physics.IgnoreCollision(TORSO_up.collider, biceps_right.collider);
        UnityEngine.Physics.IgnoreCollision(przedramie_right.collider, biceps_right.collider);
        UnityEngine.Physics.IgnoreCollision(przedramie_right.collider, dlon_right.collider);
    }

    /// <summary>
    /// Stores each ragdoll child's world position and rotation in the slot given by its ident, so
    /// the arrays follow ident order, not hierarchy order. Velocities come only from parts with a
    /// rigidbody; a part without one keeps whatever its vel and angVel slots held before. Parts
    /// sharing an ident overwrite each other, and an ident outside 0 to cap - 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public virtual void SaveCoords()
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.ragdoll);
        while (enumerator.MoveNext())
        {
            object child = enumerator.Current;
            int identIndex = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof(Ident)}), "ident"));
            UnityRuntimeServices.Update(enumerator, child);
            this.TR_pos[identIndex] = (UnityEngine.Vector3) RuntimeServices.GetProperty(child, "position");
            UnityRuntimeServices.Update(enumerator, child);
            this.TR_rot[identIndex] = (UnityEngine.Quaternion) RuntimeServices.GetProperty(child, "rotation");
            UnityRuntimeServices.Update(enumerator, child);
            if ((RuntimeServices.ToBool(RuntimeServices.GetProperty(child, "rigidbody"))))
            {
                this.vel[identIndex] = (UnityEngine.Vector3) RuntimeServices.GetProperty(RuntimeServices.GetProperty(child, "rigidbody"), "velocity");
                UnityRuntimeServices.Update(enumerator, child);
                this.angVel[identIndex] = (UnityEngine.Vector3) RuntimeServices.GetProperty(RuntimeServices.GetProperty(child, "rigidbody"), "angularVelocity");
                UnityRuntimeServices.Update(enumerator, child);
            }
        }
    }

    /// <summary>
    /// Reverses SaveCoords: for each part it looks up the ident and writes back the stored world
    /// position and rotation. For parts with a rigidbody it also writes back velocity and angular
    /// velocity, so a restored part keeps moving as it was when saved instead of starting from
    /// rest.
    /// </summary>
    public virtual void AssignCoords()
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.ragdoll);
        while (enumerator.MoveNext())
        {
            object child = enumerator.Current;
            int identIndex = RuntimeServices.UnboxInt32(RuntimeServices.GetProperty(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof(Ident)}), "ident"));
            UnityRuntimeServices.Update(enumerator, child);
            RuntimeServices.SetProperty(child, "position", this.TR_pos[identIndex]);
            UnityRuntimeServices.Update(enumerator, child);
            RuntimeServices.SetProperty(child, "rotation", this.TR_rot[identIndex]);
            UnityRuntimeServices.Update(enumerator, child);
            if ((RuntimeServices.ToBool(RuntimeServices.GetProperty(child, "rigidbody"))))
            {
                UnityEngine.Vector3 velocity = this.vel[identIndex];
                object body = RuntimeServices.GetProperty(child, "rigidbody");
                RuntimeServices.SetProperty(body, "velocity", velocity);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(child, "rigidbody", body)});
                UnityRuntimeServices.Update(enumerator, child);
                UnityEngine.Vector3 angularVelocity = this.angVel[identIndex];
                object angularBody = RuntimeServices.GetProperty(child, "rigidbody");
                RuntimeServices.SetProperty(angularBody, "angularVelocity", angularVelocity);
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] {new UnityRuntimeServices.MemberValueTypeChange(child, "rigidbody", angularBody)});
                UnityRuntimeServices.Update(enumerator, child);
            }
        }
        // Applies the same fifteen ignored pairs again after the restore; ignoring a pair that is
        // already ignored changes nothing.
        this.InternalNonCollider();
    }

    /// <summary>
    /// Places each ghost part at the saved world pose of the ragdoll part with the same ident. The
    /// ghost's children therefore need Ident components numbered like the ragdoll's, within 0 to
    /// cap - 1. Only position and rotation are copied; the ghost's velocities are left alone.
    /// </summary>
    public virtual void SetGhostHere()
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.ghost);
        for (; enumerator.MoveNext(); )
        {
            object child = enumerator.Current;
            object identValue = RuntimeServices.GetProperty(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof(Ident)}), "ident");
            UnityRuntimeServices.Update(enumerator, child);
            RuntimeServices.SetProperty(child, "position", this.TR_pos[RuntimeServices.UnboxInt32(identValue)]);
            UnityRuntimeServices.Update(enumerator, child);
            RuntimeServices.SetProperty(child, "rotation", this.TR_rot[RuntimeServices.UnboxInt32(identValue)]);
            UnityRuntimeServices.Update(enumerator, child);
        }
    }

    /// <summary>
    /// Returns four strings: positions, rotations, velocities and angular velocities. Each lists
    /// parts 0 to cap - 1, with a semicolon after every number. Positions and velocities give three
    /// numbers per part and rotations give four, in x, y, z, w order. For two parts at (1, 2, 3)
    /// and (4, 5, 6) the first string is 1;2;3;4;5;6; and with cap 0 all four strings are empty.
    /// </summary>
    public virtual string[] SendAllCoords()
    {
        UnityEngine.GameObject HereAreScripts = UnityEngine.GameObject.Find("Scripts");
        string TR_pos_to_return = string.Empty;
        string TR_rot_to_return = string.Empty;
        string vel_to_return = string.Empty;
        string angVel_to_return = string.Empty;
        int p;
        for (p = 0; p < this.cap; ++p)
        {
            // float.ToString uses the current culture, so the decimal separator follows it; a
            // reader must split on ';' and parse with the same culture.
            TR_pos_to_return = TR_pos_to_return + (TR_pos[p].x.ToString() + ";" + TR_pos[p].y.ToString() + ";" + TR_pos[p].z.ToString() + ";");
            TR_rot_to_return = TR_rot_to_return + (TR_rot[p].x.ToString() + ";" + TR_rot[p].y.ToString() + ";" + TR_rot[p].z.ToString() + ";" + TR_rot[p].w.ToString() + ";");
            vel_to_return = vel_to_return + (vel[p].x.ToString() + ";" + vel[p].y.ToString() + ";" + vel[p].z.ToString() + ";");
            angVel_to_return = angVel_to_return + (angVel[p].x.ToString() + ";" + angVel[p].y.ToString() + ";" + angVel[p].z.ToString() + ";");
        }
        string[] return_string = new string[] {TR_pos_to_return, TR_rot_to_return, vel_to_return, angVel_to_return};
        return return_string;
    }

    /// <summary>
    /// The two names and numberOfH2js are private and so not serialized: the child objects must be
    /// named exactly these, and h2js starts with 10 slots.
    /// </summary>
    public Idents()
    {
        this.nameOfTheRagdoll_in_package = "Character1-RAGDOLL";
        this.nameOfTheGhost_in_package = "Character1_GHOST";
        this.numberOfH2js = 10;
        this.characterNumber = 99;
        this.h2js = new UnityEngine.Transform[this.numberOfH2js];
    }

    private string nameOfTheRagdoll_in_package;
    private string nameOfTheGhost_in_package;
    /// <summary>
    /// Set in Awake from the ragdoll's child count, so any inspector value is replaced.
    /// </summary>
    public int cap;
    public UnityEngine.Transform ragdoll;
    public UnityEngine.Transform ghost;
    private int numberOfH2js;
    public int characterNumber;
    /// <summary>
    /// Indexed by each part's identh2j; slots with no matching part stay null.
    /// </summary>
    public UnityEngine.Transform[] h2js;
    public UnityEngine.Vector3[] INPUT;
    /// <summary>
    /// These pose arrays are indexed by Ident.ident, filled by SaveCoords and read by AssignCoords,
    /// SetGhostHere and SendAllCoords.
    /// </summary>
    public UnityEngine.Vector3[] TR_pos;
    public UnityEngine.Quaternion[] TR_rot;
    public UnityEngine.Vector3[] vel;
    public UnityEngine.Vector3[] angVel;
}
