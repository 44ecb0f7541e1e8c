/*
 * Every physics step, sets cj's targetRotation from target's local rotation and this object's
 * starting local rotation, as Inverse(target.localRotation) × initialRotation.
 */
using System;
using UnityEngine;

[Serializable]
public class ThanksToMatt : MonoBehaviour
{
    public Quaternion initialRotation;
    public ConfigurableJoint cj;
    public Transform target;

    public virtual void Awake()
    {
        // Captured in Awake, before any physics step has moved the body.
        initialRotation = base.transform.localRotation;
        cj = (ConfigurableJoint) GetComponent(typeof (ConfigurableJoint));
    }

    public virtual void FixedUpdate()
    {
        cj.targetRotation = Quaternion.Inverse(target.localRotation) * initialRotation;
    }
}
