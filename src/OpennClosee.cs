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
        int val = this.opened;
        JointSpring jj = this.hj.spring;
        float targetPosition;
        JointSpring jointSpring = jj;
        jointSpring.targetPosition = targetPosition=(((float)val));
        JointSpring joinSpring2;
        HingeJoint hj = this.hj;
        hj.spring = joinSpring2=(jointSpring);
    }

    public virtual void Closee()
    {
        int val = 0;
        JointSpring jj = this.hj.spring;
        float targetPosition;
        JointSpring jointSpring = jj;
        jointSpring.targetPosition = targetPosition=(((float)val));
        JointSpring joinSpring2;
        HingeJoint hj = this.hj;
        hj.spring = joinSpring2=(jointSpring);
    }

    public virtual void Main()
    {
    }
}
