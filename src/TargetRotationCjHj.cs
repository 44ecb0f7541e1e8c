/*
 * Stores and reapplies the pose of one joint, which is either a HingeJoint or a ConfigurableJoint.
 * Start picks the joint, and the booleanHJ or booleanCJ flag then selects the branch in every
 * method. ReadAngle stores the current pose in wynik, and SetAngle writes wynik back as the
 * joint's target. StrengthOn and StrengthOff set the joint's spring to strength or to 0. SetAngle
 * needs an earlier ReadAngle, and with neither joint present every method does nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TargetRotationCjHj : MonoBehaviour
{
    public bool booleanCJ;
    public bool booleanHJ;
    public object @base;
    public object x1;
    public object x2;
    public object wynik;
    public object joint;
    public int strength;

    public TargetRotationCjHj()
    {
        strength = 2000;
    }

    public virtual void Start()
    {
        // The bool cast uses Unity's component-existence test. A HingeJoint is checked first, so
        // an object with both joint types is treated as a hinge.
        if ((bool) GetComponent(typeof (HingeJoint)))
        {
            booleanHJ = true;
            joint = (HingeJoint) GetComponent(typeof (HingeJoint));
        }
        else if ((bool) GetComponent(typeof (ConfigurableJoint)))
        {
            booleanCJ = true;
            @base = ((ConfigurableJoint) GetComponent(typeof (ConfigurableJoint))).connectedBody;
            // x1 is the starting Euler offset between the connected body and this object. For
            // example, (0,90,0) minus (0,80,0) gives (0,10,0).
            x1 = ((Rigidbody) @base).rotation.eulerAngles - base.transform.rotation.eulerAngles;
            joint = (ConfigurableJoint) GetComponent(typeof (ConfigurableJoint));
        }
    }

    public virtual void ReadAngle()
    {
        if (booleanCJ)
        {
            x2 = ((Rigidbody) @base).rotation.eulerAngles - base.transform.rotation.eulerAngles;
            // Following that example, a later offset of (0,30,0) gives wynik (0,20,0), the change
            // since Start.
            wynik = RuntimeServices.InvokeBinaryOperator("op_Subtraction", x2, x1);
        }
        else if (booleanHJ) wynik = ((HingeJoint) joint).angle;
    }

    public virtual void SetAngle()
    {
        if (booleanCJ)
            RuntimeServices.SetProperty(joint, "targetRotation", Quaternion.Euler((Vector3) wynik));
        else if (booleanHJ)
        {
            var jointSpring = ((HingeJoint) joint).spring;
            jointSpring.targetPosition = (float) wynik;
            // JointSpring is a struct, so the edited copy must be written back to the joint's
            // spring property to take effect.
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "spring", jointSpring)
            });
        }
    }

    /// <summary>
    /// Only the angular drives are changed; the linear drives keep their springs.
    /// </summary>
    public virtual void StrengthOn()
    {
        if (booleanCJ)
        {
            var xDrive = ((ConfigurableJoint) joint).angularXDrive;
            xDrive.positionSpring = strength;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "angularXDrive", xDrive)
            });
            var yzDrive = ((ConfigurableJoint) joint).angularYZDrive;
            yzDrive.positionSpring = strength;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "angularYZDrive", yzDrive)
            });
        }
        else if (booleanHJ)
        {
            var jointSpring = ((HingeJoint) joint).spring;
            jointSpring.spring = strength;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "spring", jointSpring)
            });
        }
    }

    /// <summary>
    /// Zeroing positionSpring lets the joint swing freely, while the targets set by SetAngle stay
    /// in place for the next StrengthOn.
    /// </summary>
    public virtual void StrengthOff()
    {
        if (booleanCJ)
        {
            var xDrive = ((ConfigurableJoint) joint).angularXDrive;
            xDrive.positionSpring = 0;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "angularXDrive", xDrive)
            });
            var yzDrive = ((ConfigurableJoint) joint).angularYZDrive;
            yzDrive.positionSpring = 0;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "angularYZDrive", yzDrive)
            });
        }
        else if (booleanHJ)
        {
            var jointSpring = ((HingeJoint) joint).spring;
            jointSpring.spring = 0;
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityRuntimeServices.MemberValueTypeChange(joint, "spring", jointSpring)
            });
        }
    }
}
