/*
 * Colors the object's material by its rigidbody state each frame. Later checks overwrite earlier
 * ones, so a changed angular drag shows magenta, otherwise a nonzero drag shows black, and
 * otherwise the object is white.
 */
using System;
using UnityEngine;

[Serializable]
public class TEST_STATES : MonoBehaviour
{
    
    public virtual void Update()
    {
        //;Kinematic
        if (rigidbody.isKinematic)
        {
            gameObject.renderer.material.color = Color.white;
        }
        //;Drag
        if (rigidbody.drag != 0)
        {
            // A kinematic body with drag 2 is first set white above, then black here.
            gameObject.renderer.material.color = Color.black;
        }
        //;AngularDrag
        if (rigidbody.angularDrag != 0.05f)
        {
            gameObject.renderer.material.color = Color.magenta;
        }
        
        //;None
        if (!rigidbody.isKinematic && rigidbody.drag == 0 && rigidbody.angularDrag == 0.05f)
        {
            gameObject.renderer.material.color = Color.white;
        }
        
        
    }
    
}
