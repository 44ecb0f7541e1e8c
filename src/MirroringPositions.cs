/*
 * Each frame, drives dummy's ConfigurableJoint toward the change in the Euler-angle offset between
 * cialo and reka since Start. For example, an offset of (0,10,0) at Start and (0,25,0) now gives a
 * target of Euler (0,15,0).
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MirroringPositions : MonoBehaviour
{
    public Transform cialo;
    public Transform reka;
    public object x1;
    public object x2;
    public object wynik;
    public Transform dummy;

    public virtual void Update()
    {
        x2 = cialo.rotation.eulerAngles - reka.rotation.eulerAngles;
        wynik = RuntimeServices.InvokeBinaryOperator("op_Subtraction", x2, x1);
        ((ConfigurableJoint) dummy.GetComponent(typeof (ConfigurableJoint))).targetRotation = Quaternion.Euler((Vector3) wynik);
    }

    public virtual void Start()
    {
        // x1 is the baseline offset, captured once before the first Update.
        x1 = cialo.rotation.eulerAngles - reka.rotation.eulerAngles;
    }
}
