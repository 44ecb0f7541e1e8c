/*
 * Drives a ragdoll rigidbody from the Horizontal and Vertical axes, and gives it an upward impulse
 * when Space is released while a child is jumpable. Update decides whether steering is on and
 * samples input into movingDirection. FixedUpdate then pushes movingPart with that stored
 * direction on each physics step. CheckForContact recomputes globalJumpable as well as contact, so
 * jumping depends on the latest contact scan.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Cube2dRagDollPC : MonoBehaviour
{
    public bool steeringAlwaysTrue;

    public Rigidbody movingPart;

    private bool enableSteering;

    public bool globalJumpable;

    private Vector3 movingDirection;

    public float movingStrength;

    public int jumpStrength;

    private bool jump;

    public Cube2dRagDollPC()
    {
        this.movingStrength = 1f;
        this.jumpStrength = 10;
    }

    public virtual void Update()
    {
        // When steeringAlwaysTrue is set, CheckForContact is skipped, so globalJumpable keeps its
        // last value instead of being recomputed.
        if (this.steeringAlwaysTrue)
        {
            this.enableSteering = true;
        }
        else
        {
            this.enableSteering = this.CheckForContact();
        }
        if (this.enableSteering)
        {
            this.SimpleSteering();
        }
        if (this.globalJumpable && Input.GetKeyUp(KeyCode.Space))
        {
            this.movingPart.rigidbody.AddForce(Vector3.up * this.jumpStrength, UnityEngine.ForceMode.Impulse);
        }
    }

    /// <summary>
    /// Scans the direct children of this transform and reads touching and jumpable from each
    /// child's Contact component through late-bound calls. It returns true if any child touches.
    /// Example: with three children where only the second touches and only the third is jumpable,
    /// it returns true and sets globalJumpable.
    /// </summary>
    public virtual bool CheckForContact()
    {
        this.globalJumpable = false;
        bool result = false;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            object iter;
            object byScript;
            iter = enumerator.Current;
            byScript = UnityRuntimeServices.Invoke(iter, "GetComponent", new object[]{ typeof(Contact) }, typeof(MonoBehaviour));
            UnityRuntimeServices.Update(enumerator, iter);
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(byScript, "touching")))
            {
                result = true;
            }
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(byScript, "jumpable")))
            {
                this.globalJumpable = true;
            }
        }
        return result;
    }

    public virtual void SimpleSteering()
    {
        float inputX = Input.GetAxis("Horizontal");
        float inputY = Input.GetAxis("Vertical");
        this.movingDirection = new Vector3(inputX, inputY, 0);
    }

    public virtual void FixedUpdate()
    {
        if (this.enableSteering)
        {
            // Uses the direction stored by the last SimpleSteering. While steering is off the
            // force is skipped, but movingDirection is not cleared.
            this.movingPart.rigidbody.AddForce(this.movingStrength * this.movingDirection);
            if (this.jump)
            {
                this.jump = false;
            }
        }
    }

    public virtual void Main()
    {
    }
}
