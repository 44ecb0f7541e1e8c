/*
 * Captures a pose from source and lets the user switch the joint cj between holding that pose and
 * going limp. Pressing n records source's position, relative to this object, and its world
 * rotation. Pressing m sets the position spring of all five joint drives to strength and applies
 * the recorded targets. Pressing b zeroes those springs and reapplies only the rotation target. If
 * m is pressed before n, the targets still hold their default values.
 */
using System;
using UnityEngine;

[Serializable]
public class HelperSamRagdoll : MonoBehaviour
{
    private Quaternion targetRotation;
    private Vector3 targetPosition;
    private ConfigurableJoint cj;
    public Transform source;
    public int strength;

    public HelperSamRagdoll()
    {
        strength = 2000;
    }

    public virtual void Start()
    {
        // Every key handler uses cj, which is taken from this object and is therefore available
        // only after Start.
        cj = (ConfigurableJoint) GetComponent(typeof (ConfigurableJoint));
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("n"))
        {
            targetPosition = base.transform.InverseTransformPoint(source.position);
            targetRotation = source.rotation;
        }

        if (Input.GetKeyDown("m"))
        {
            // Joint drives are structs, so each one is copied, changed and assigned back; changing
            // the copy alone would leave the joint untouched.
            var xDrive = cj.xDrive;
            xDrive.positionSpring = strength;
            cj.xDrive = xDrive;
            var yDrive = cj.yDrive;
            yDrive.positionSpring = strength;
            cj.yDrive = yDrive;
            var zDrive = cj.zDrive;
            zDrive.positionSpring = strength;
            cj.zDrive = zDrive;
            var angularXDrive = cj.angularXDrive;
            angularXDrive.positionSpring = strength;
            cj.angularXDrive = angularXDrive;
            var angularYZDrive = cj.angularYZDrive;
            angularYZDrive.positionSpring = strength;
            cj.angularYZDrive = angularYZDrive;
            cj.targetPosition = targetPosition;
            cj.targetRotation = targetRotation;
        }

        if (Input.GetKeyDown("b"))
        {
            // With every positionSpring at 0, the drives no longer pull toward their targets.
            var xDrive = cj.xDrive;
            xDrive.positionSpring = 0;
            cj.xDrive = xDrive;
            var yDrive = cj.yDrive;
            yDrive.positionSpring = 0;
            cj.yDrive = yDrive;
            var zDrive = cj.zDrive;
            zDrive.positionSpring = 0;
            cj.zDrive = zDrive;
            var angularXDrive = cj.angularXDrive;
            angularXDrive.positionSpring = 0;
            cj.angularXDrive = angularXDrive;
            var angularYZDrive = cj.angularYZDrive;
            angularYZDrive.positionSpring = 0;
            cj.angularYZDrive = angularYZDrive;
            cj.targetRotation = targetRotation;
        }
    }
}
