/*
 * Opens and closes the HingeJoint found in Start by moving the joint spring's target angle between
 * opened (default 130) and zero.
 */
using System;
using UnityEngine;

[Serializable]
public class OpennClosee : MonoBehaviour
{
    public int opened;

    public HingeJoint hj;

    public OpennClosee()
    {
        this.opened = 130;
    }

    public virtual void Start()
    {
        this.hj = ((HingeJoint)this.GetComponent(typeof(HingeJoint)));
    }

    public virtual void Openn()
    {
        // JointSpring is a struct returned by value, so it is copied, changed and assigned back.
        // Editing hj.spring in place would not reach the joint.
        JointSpring jointSpring = this.hj.spring;
        jointSpring.targetPosition = this.opened;
        this.hj.spring = jointSpring;
    }

    public virtual void Closee()
    {
        JointSpring jointSpring = this.hj.spring;
        jointSpring.targetPosition = 0;
        this.hj.spring = jointSpring;
    }

    public virtual void Main()
    {
    }
}
