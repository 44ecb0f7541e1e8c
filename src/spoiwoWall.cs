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
        RaycastHit hit;
        hit = new RaycastHit();
        IEnumerator e = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.transform);
        while (e.MoveNext())
        {
            object i = e.Current;
            UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(i, "rigidbody"), "Sleep", new object[0], typeof(MonoBehaviour));
            if (UnityEngine.Physics.Raycast(((Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(i, "position") + new Vector3(0.5f, 0, 0)), Vector3.down, out hit, 2) && hit.rigidbody)
            {
                object fixedJointInstance = UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(i, "gameObject"), "AddComponent", new object[]{typeof(FixedJoint)}, typeof(MonoBehaviour));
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
