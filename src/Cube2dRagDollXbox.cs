/*
 * Steers a physics body with a gamepad axis pair while it is in contact, and lets it jump on
 * joystick 1's first button. Each frame, Update decides whether steering is on: either it is
 * forced on, or CheckForContact scans the child Contact components, which also sets
 * globalJumpable. SimpleSteering stores the axis direction, and FixedUpdate applies it as a
 * continuous force.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Cube2dRagDollXbox : MonoBehaviour
{
    public bool steeringAlwaysTrue;
	
    public Rigidbody movingPart;
    private bool enableSteering;

    public bool globalJumpable;

    public string nameX;

    public string nameY;

    private Vector3 movingDirection;

    public float movingStrength;

    public int jumpStrength;
	
	public Cube2dRagDollXbox()
    {
        this.nameX = "RAnalX";
        this.nameY = "RAnalY";
        this.movingStrength = 1f;
        this.jumpStrength = 10;
    }

    public virtual void Update()
    {
		// When steeringAlwaysTrue is set, CheckForContact is skipped, so globalJumpable keeps its
		// last or inspector value.
		if(this.steeringAlwaysTrue) 
			this.enableSteering = true;
		else
		    this.enableSteering = this.CheckForContact();
        if (enableSteering)
            this.SimpleSteering();
		// Jump fires on release; X comes from the horizontal axis and Y is a fixed 1, both scaled
		// by jumpStrength, e.g. axis 0.5 and strength 10 give (5, 10, 0).
		if(this.globalJumpable && Input.GetKeyUp(KeyCode.Joystick1Button0))
			this.movingPart.rigidbody.AddForce((new Vector3(Input.GetAxis(this.nameX), 1, 0) * this.jumpStrength), ForceMode.Impulse);
    }

    public virtual bool CheckForContact()
    {
        // Cleared first so the flag reflects only this frame's children; any child reporting
        // jumpable sets it again.
        this.globalJumpable = false;
        bool enableSteering = false;
        IEnumerator e = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.transform);
        while (e.MoveNext())
        {
            object i = e.Current;
            object contactInstance = UnityScript.Lang.UnityRuntimeServices.Invoke(i, "GetComponent", new object[]{typeof(Contact)}, typeof(MonoBehaviour));
            if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(contactInstance, "touching")))
                enableSteering = true;
            if (RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(contactInstance, "jumpable")))
                this.globalJumpable = true;
        }
        return enableSteering;
    }

    public virtual void SimpleSteering()
    {
        float moveInput = Input.GetAxis(this.nameX);
        float jumpInput = Input.GetAxis(this.nameY);
        this.movingDirection = new Vector3(moveInput, jumpInput, 0);
    }

    public virtual void FixedUpdate()
    {
        if (this.enableSteering)
            this.movingPart.rigidbody.AddForce((this.movingStrength * this.movingDirection));
    }

    public virtual void Main()
    {
    }
}
