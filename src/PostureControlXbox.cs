/*
 * Drives four hinge joints, found on tigh1, tigh2, shin1 and shin2, toward a posture chosen by one
 * input axis. Start caches each Transform's HingeJoint, so all four need one by then. Each Update
 * reads the axis. Above the where threshold, every joint's spring is enabled and aimed at its
 * upper limit scaled by the axis value. At or below it, the springs are switched off and their
 * strength and damper are zeroed, leaving the legs unpowered.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PostureControlXbox : MonoBehaviour 
{
    public Transform tigh1;

    public Transform tigh2;

    public Transform shin1;

    public Transform shin2;

    private HingeJoint hj1;

    private HingeJoint hj2;

    private HingeJoint hj3;

    private HingeJoint hj4;

    public string nameY;

    public float where;

    public int strength;

    public int damper;

    public PostureControlXbox() 
    {
        this.nameY = "RAnalY";
        this.where = 0.2f;
        this.strength = 200;
        this.damper = 20;
    }

    public virtual void Start()
    {
        this.hj1 = (HingeJoint)this.tigh1.GetComponent(typeof(HingeJoint));
        this.hj2 = (HingeJoint)this.tigh2.GetComponent(typeof(HingeJoint));
        this.hj3 = (HingeJoint)this.shin1.GetComponent(typeof(HingeJoint));
        this.hj4 = (HingeJoint)this.shin2.GetComponent(typeof(HingeJoint));
    }

    public virtual void Update()
    {
        float posUp = Input.GetAxis(this.nameY);
        // The spring branch runs only when posUp is strictly greater than where, e.g. with where
        // 0.2 an axis value of exactly 0.2 still takes the else branch.
        if (!(posUp <= this.where))
        {
            this.hj1.useSpring = true;
            this.hj2.useSpring = true;
            this.hj3.useSpring = true;
            this.hj4.useSpring = true;

            // JointSpring is a struct, so it is copied, edited and assigned back; editing the copy
            // alone would not reach the joint.
            JointSpring target1 = this.hj1.spring;
            target1.spring = this.strength;
            target1.damper = this.damper;
            // The target is proportional to the axis: a joint whose limits.max is 90 with posUp
            // 0.5 aims at 45 degrees.
            target1.targetPosition = this.hj1.limits.max * posUp;
            this.hj1.spring = target1;

            JointSpring target2 = this.hj2.spring;
            target2.spring = this.strength;
            target2.damper = this.damper;
            target2.targetPosition = this.hj2.limits.max * posUp;
            this.hj2.spring = target2;

            JointSpring target3 = this.hj3.spring;
            target3.spring = this.strength;
            target3.damper = this.damper;
            target3.targetPosition = this.hj3.limits.max * posUp;
            this.hj3.spring = target3;

            JointSpring target4 = this.hj4.spring;
            target4.spring = this.strength;
            target4.damper = this.damper;
            target4.targetPosition = this.hj4.limits.max * posUp;
            this.hj4.spring = target4;
        }
        else
        {
            this.hj1.useSpring = false;
            this.hj2.useSpring = false;
            this.hj3.useSpring = false;
            this.hj4.useSpring = false;

            JointSpring target1 = this.hj1.spring;
            target1.spring = 0;
            target1.damper = 0;
            this.hj1.spring = target1;

            JointSpring target2 = this.hj2.spring;
            target2.spring = 0;
            target2.damper = 0;
            this.hj2.spring = target2;

            JointSpring target3 = this.hj3.spring;
            target3.spring = 0;
            target3.damper = 0;
            this.hj3.spring = target3;

            JointSpring target4 = this.hj4.spring;
            target4.spring = 0;
            target4.damper = 0;
            this.hj4.spring = target4;
        }
    }

    public virtual void Main()
    {
    }
}
