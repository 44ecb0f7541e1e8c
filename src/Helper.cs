/*
 * When the h key is pressed, copies the pose of wzor into the joint cj as its drive targets, with
 * the position expressed relative to this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Helper : MonoBehaviour
{
    public Quaternion targetRotation;
    public Vector3 targetPosition;
    public ConfigurableJoint cj;
    public Transform wzor;
    public Transform wykonywacz;

    public virtual void Update()
    {
        if (Input.GetKeyDown("h"))
        {
            // The target position is converted into this object's local space, while the rotation
            // on the next line stays in world space.
            targetPosition = base.transform.InverseTransformPoint(wzor.position);
            targetRotation = wzor.rotation;
            cj.targetPosition = targetPosition;
            cj.targetRotation = targetRotation;
        }
    }
}
