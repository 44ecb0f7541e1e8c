/*
 * Puts each child's body to sleep at start and joins it with a breakable FixedJoint to any
 * rigidbody directly below it. For every child, a ray is cast 2 units down from the child's
 * position offset 0.5 along x. On a hit with a rigidbody, a FixedJoint connected to that body is
 * added, and it breaks above a force or torque of 30.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class spoiwoWall : MonoBehaviour
{
    public virtual void Start()
    {
        RaycastHit hit = new RaycastHit();
        IEnumerator e = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.transform);
        while (e.MoveNext())
        {
            object child = e.Current;
            // Sleep stops each child's simulation until a collision or force wakes it.
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(child, "rigidbody"), "Sleep", new object[0], typeof(MonoBehaviour));
            if (UnityEngine.Physics.Raycast(((Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(child, "position") + new Vector3(0.5f, 0, 0)), Vector3.down, out hit, 2) && hit.rigidbody)
            {
                object fixedJointInstance = UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(child, "gameObject"), "AddComponent", new object[]{typeof(FixedJoint)}, typeof(MonoBehaviour));
                RuntimeServices.SetProperty(fixedJointInstance, "connectedBody", hit.rigidbody);
                RuntimeServices.SetProperty(fixedJointInstance, "breakForce", 30);
                RuntimeServices.SetProperty(fixedJointInstance, "breakTorque", 30);
            }
        }
    }

    public virtual void Main()
    {
    }
}
