/*
 * Grabs objects with ButtonY. Pressing the button arms contact tracking, and any collision while
 * armed records the touched transform. Releasing the button with something recorded and nothing
 * held attaches it through a new HingeJoint on this object. Pressing again while holding destroys
 * the joint and clears both references. The joint's break force and torque of 15 let a strong
 * enough pull tear it apart.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class g : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody grabbedPart;

    private bool checkForContacts;

    private UnityEngine.HingeJoint hj;

    private int bForce;

    private UnityEngine.Transform touchedPart;

    public g()
    {
        this.bForce = 15;
    }

    public virtual void Update()
    {
        // Attaches only when nothing is held. Contact tracking is then turned off so later
        // collisions cannot replace the target.
        if (UnityEngine.Input.GetButtonUp("ButtonY") && ((bool)this.touchedPart) && !((bool)this.grabbedPart))
        {
            this.Grab(this.touchedPart);
            this.checkForContacts = false;
        }
        else if (UnityEngine.Input.GetButtonDown("ButtonY"))
        {
            if ((bool)this.grabbedPart)
            {
                this.ReleaseGrab();
            }
            else
            {
                this.checkForContacts = true;
            }
        }
    }

    public virtual void Grab(UnityEngine.Transform toGrab)
    {
        // A target without a Rigidbody gets a kinematic one, so the joint has a body to connect to
        // and that body stays fixed.
        if (!((bool)toGrab.rigidbody))
        {
            UnityEngine.Rigidbody _rigidbody = ((UnityEngine.Rigidbody)toGrab.gameObject.AddComponent(typeof(UnityEngine.Rigidbody)));
            _rigidbody.isKinematic = true;
        }
        this.grabbedPart = toGrab.rigidbody;
        this.hj = ((UnityEngine.HingeJoint)this.gameObject.AddComponent(typeof(UnityEngine.HingeJoint)));
        this.hj.connectedBody = this.grabbedPart;
        this.hj.breakForce = this.bForce;
        this.hj.breakTorque = this.bForce;
    }

    public virtual void ReleaseGrab()
    {
        // Object.Destroy takes effect at the end of the frame. A Rigidbody added in Grab stays on
        // the released object.
        UnityEngine.Object.Destroy(this.hj);
        this.grabbedPart = null;
        this.touchedPart = null;
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision other)
    {
        if (this.checkForContacts){
            this.touchedPart = other.transform;
        }
    }

    public virtual void OnCollisionExit(UnityEngine.Collision other)
    {
        // Clears the target only when the object leaving contact is the one recorded.
        if (other.transform == this.touchedPart)
        {
            this.touchedPart = null;
        }
    }

    public virtual void Main()
    {
    }
}
