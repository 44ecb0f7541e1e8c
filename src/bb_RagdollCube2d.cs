/*
 * Keyboard steering gated by contact. Each frame it checks the child Contact components, and while
 * any child reports touching, it reads the Horizontal and Vertical axes into a direction that
 * FixedUpdate applies as a force to movingPart. Releasing Space while in contact adds an upward
 * impulse of jumpStrength.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_RagdollCube2d : MonoBehaviour
{
    public Rigidbody movingPart;
    private bool enableSteering;

    private Vector3 movingDirection;

    public float movingStrength;

    public int jumpStrength;

    private bool jump;
	
    public bb_RagdollCube2d()
    {
        this.movingStrength = 1f;
        this.jumpStrength = 10;
    }

    public virtual void Update()
    {
        this.enableSteering = this.CheckForContact();
        if (enableSteering)
            this.SimpleSteering();
    }

    public virtual bool CheckForContact()
    {
        bool enableSteering = false;
        IEnumerator e = UnityRuntimeServices.GetEnumerator(this.transform);
        while (e.MoveNext())
        {
            object i = e.Current;
            // Returns at the first touching child, so later children are not inspected.
            if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(i, "GetComponent", new object[] { typeof(Contact) }), "touching")))
            {
                enableSteering = true;
                return true;
            }
        }
        return false;
    }

    public virtual void SimpleSteering()
    {
        float moveInput = Input.GetAxis("Horizontal");
        float jumpInput = Input.GetAxis("Vertical");
        this.movingDirection = new Vector3(moveInput, jumpInput, 0);
        // Sits inside SimpleSteering, so the jump only happens on frames where contact was found.
        if (Input.GetKeyUp(KeyCode.Space))
            this.movingPart.rigidbody.AddForce((Vector3.up * this.jumpStrength), ForceMode.Impulse);
    }

    public virtual void FixedUpdate()
    {
        // The direction is stored in Update but applied here, so several physics steps between two
        // frames each reuse it.
        if (this.enableSteering)
            this.movingPart.rigidbody.AddForce((this.movingStrength * this.movingDirection));
    }

    public virtual void Main()
    {
    }
}
