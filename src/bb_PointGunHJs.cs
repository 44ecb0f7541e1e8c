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

    private Vector3 punktRamieniowy;

    public Transform znacznik;

    public int strength;

    public int damperr;

    private bool aim;

    public bool debuggs;

    private int targetAngle;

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
        int damper = this.damperr;
        JointSpring target = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
        target.damper = damper;
        ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target;
        int damper2 = this.damperr;
        JointSpring target2 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
        target2.damper = damper2;
        ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target2;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            aim = true;
            this.NoGravtyOn();
            int strength = this.strength;
            JointSpring target = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            target.spring = strength;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target;
            int strength2 = this.strength;
            JointSpring target2 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            target2.spring = strength2;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target2;
            int damper = this.damperr;
            JointSpring target3 = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            target3.damper = damper;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target3;
            int damper2 = this.damperr;
            JointSpring target4 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            target4.damper = damper2;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target4;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            aim = false;
            this.NoGravityOff();
            int num = 0;
            JointSpring target5 = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            target5.spring = num;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target5;
            int num2 = 0;
            JointSpring target6 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            target6.spring = num2;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target6;
            int num3 = 0;
            JointSpring target7 = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
            target7.damper = num3;
            ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target7;
            int num4 = 0;
            JointSpring target8 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
            target8.damper = num4;
            ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target8;
        }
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
        offsetMouse.z = transformedRamiePoint.z;
        Vector3 target = offsetMouse - this.upperTorso.position;
        this.targetAngle = (int)Vector3.Angle(-this.upperTorso.right, target);
        Vector3 inversedMouse = this.upperTorso.InverseTransformPoint(offsetMouse);
        if (!(inversedMouse.y <= this.punktRamieniowy.y))
            this.upDownModifier = 1;
        else
            if (!(inversedMouse.y >= this.punktRamieniowy.y))
                this.upDownModifier = -1;
        Debug.DrawRay(this.upperTorso.position, target * (float)3, Color.yellow);
    }

    public virtual void IssueOrder()
    {
        int targetPosition = this.targetAngle * this.upDownModifier;
        JointSpring target = ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring;
        target.targetPosition = targetPosition;
        ((HingeJoint)this.ramie.GetComponent(typeof(HingeJoint))).spring = target;
        int num = 0;
        JointSpring target2 = ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring;
        target2.targetPosition = num;
        ((HingeJoint)this.lokec.GetComponent(typeof(HingeJoint))).spring = target2;
    }

    public virtual void Getdata()
        => this.punktRamieniowy = this.upperTorso.InverseTransformPoint(this.znacznik.position);

    public virtual void InputData()
        => this.znacznik.position = this.upperTorso.TransformPoint(this.punktRamieniowy);

    public virtual void Main()
    {
    }
}
