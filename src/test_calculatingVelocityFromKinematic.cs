/*
 * Every physics step, sets testCube's velocity to one unit along +x. It then logs how far this
 * object moved since the previous step, next to this object's own rigidbody velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class test_calculatingVelocityFromKinematic : MonoBehaviour
{
    public Rigidbody testCube;
    public Vector3 tempPosition;

    public test_calculatingVelocityFromKinematic()
    {
        // Because tempPosition starts at zero, the first logged delta is the object's full
        // position from the origin.
        tempPosition = Vector3.zero;
    }

    public virtual void FixedUpdate()
    {
        testCube.velocity = Vector3.right;
        var delta = base.transform.position - tempPosition;
        tempPosition = base.transform.position;
        var dx = delta.x;
        var dy = delta.y;
        var dz = delta.z;
        print(dx + " " + dy + " " + dz);
        print(base.rigidbody.velocity.x + " " + base.rigidbody.velocity.y + " " + base.rigidbody.velocity.z);
    }
}
