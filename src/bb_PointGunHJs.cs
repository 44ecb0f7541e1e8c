/*
 * Aims a jointed limb at the mouse cursor while the right mouse button is held. Pressing the
 * button sets aim, turns off gravity on ramie, lokec and the two extra bodies, and gives both
 * HingeJoint springs strength and damperr; releasing reverses all of that. While aiming, GetOrder
 * turns the cursor into an unsigned angle and an up or down sign relative to upperTorso.
 * IssueOrder then writes their product as the ramie target and zero for lokec.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_PointGunHJs : MonoBehaviour
{
    public Transform ramie;

    public Transform lokec;

    public Transform upperTorso;

    public Rigidbody noGravityGun;

    public Rigidbody noGravityHand;

    /// <summary>
    /// A point in upperTorso's local space; GetOrder converts it to world space each frame, and
    /// Getdata can overwrite it from the marker.
    /// </summary>
    private Vector3 punktRamieniowy;

    public Transform znacznik;

    public int strength;

    public int damperr;

    private bool aim;

    public bool debuggs;

    /// <summary>
    /// Whole degrees from 0 to 180, since Vector3.Angle is unsigned and the cast truncates.
    /// </summary>
    private int targetAngle;

    /// <summary>
    /// Either 1 or -1; it keeps its previous value when the cursor is exactly level with the
    /// reference point.
    /// </summary>
    private int upDownModifier;
	
	public bb_PointGunHJs()
    {
        this.punktRamieniowy = new Vector3(0.0318373f, 0.3549106f, -0.05698222f);
        this.strength = 200;
        this.damperr = 20;
        this.debuggs = true;
        this.upDownModifier = 1;
    }

    public virtual void NoGravtyOn()
    {
        ramie.rigidbody.useGravity = false;
        lokec.rigidbody.useGravity = false;
        noGravityGun.rigidbody.useGravity = false;
        noGravityHand.rigidbody.useGravity = false;
    }

    public virtual void NoGravityOff()
    {
        ramie.rigidbody.useGravity = true;
        lokec.rigidbody.useGravity = true;
        noGravityGun.rigidbody.useGravity = true;
        noGravityHand.rigidbody.useGravity = true;
    }

    public virtual void Start()
    {
        // Only the damper is set here; spring strength stays at the joint's own value until aiming
        // begins.
        JointSpring armSpring = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
        armSpring.damper = this.damperr;
        ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armSpring;
        JointSpring elbowSpring = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
        elbowSpring.damper = this.damperr;
        ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowSpring;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            aim = true;
            this.NoGravtyOn();
            JointSpring armSpring = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            armSpring.spring = this.strength;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armSpring;
            JointSpring elbowSpring = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            elbowSpring.spring = this.strength;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowSpring;
            JointSpring armDamping = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            armDamping.damper = this.damperr;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armDamping;
            JointSpring elbowDamping = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            elbowDamping.damper = this.damperr;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowDamping;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            aim = false;
            this.NoGravityOff();
            JointSpring armSpring = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            armSpring.spring = 0;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armSpring;
            JointSpring elbowSpring = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            elbowSpring.spring = 0;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowSpring;
            JointSpring armDamping = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            armDamping.damper = 0;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armDamping;
            JointSpring elbowDamping = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            elbowDamping.damper = 0;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowDamping;
        }
        // Checked after the press handling, so the target is set on the same frame aim turns on.
        if (aim)
        {
            this.GetOrder();
            this.IssueOrder();
        }
    }

    public virtual void GetOrder()
    {
        Vector3 transformedRamiePoint = this.upperTorso.TransformPoint(this.punktRamieniowy);
        if (this.debuggs)
            this.znacznik.position = transformedRamiePoint;
        Vector3 mousePosition = Input.mousePosition;
        Vector3 offsetMouse = Camera.main.ScreenToWorldPoint(mousePosition);
        // Puts the cursor on the reference point's depth so the angle is measured in that plane.
        offsetMouse.z = transformedRamiePoint.z;
        Vector3 target = offsetMouse - this.upperTorso.position;
        // Measured from upperTorso's negative right axis, using a vector from upperTorso's origin
        // rather than from the reference point: a cursor along -right gives 0, and one along
        // +right gives 180.
        this.targetAngle = (int)Vector3.Angle(-this.upperTorso.right, target);
        Vector3 inversedMouse = this.upperTorso.InverseTransformPoint(offsetMouse);
        // Cursor above the reference point in local y gives a positive target, below gives a
        // negative one, e.g. a 60-degree angle below becomes -60.
        if (!(inversedMouse.y <= this.punktRamieniowy.y))
            this.upDownModifier = 1;
        else
            if (!(inversedMouse.y >= this.punktRamieniowy.y))
                this.upDownModifier = -1;
        Debug.DrawRay(this.upperTorso.position, target * 3f, Color.yellow);
    }

    public virtual void IssueOrder()
    {
        int targetPosition = this.targetAngle * this.upDownModifier;
        JointSpring armSpring = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
        armSpring.targetPosition = targetPosition;
        ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = armSpring;
        JointSpring elbowSpring = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
        // lokec is held at target 0 while ramie takes the aimed angle.
        elbowSpring.targetPosition = 0;
        ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = elbowSpring;
    }

    /// <summary>
    /// Stores the marker's world position as the new local reference point; InputData does the
    /// reverse.
    /// </summary>
    public virtual void Getdata()
        => this.punktRamieniowy = this.upperTorso.InverseTransformPoint(this.znacznik.position);

    public virtual void InputData()
        => this.znacznik.position = this.upperTorso.TransformPoint(this.punktRamieniowy);

    public virtual void Main()
    {
    }
}
