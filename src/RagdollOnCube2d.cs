/*
 * Steers a ragdoll's movingPart with per-player named axes while any direct child reports contact.
 * Releasing the named button adds an upward impulse. Start appends "2" to the input names for a
 * second player. Update then checks contact and samples input. FixedUpdate applies the stored
 * direction times movingStrength on each physics step, but only while the last contact check held.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class RagdollOnCube2d : UnityEngine.MonoBehaviour
{
    public bool secondPlayer;

    private string literalInputX;

    private string literalInputY;

    private string literalButtonA;

    public Rigidbody movingPart;

    private bool enableSteering;

    private Vector3 movingDirection;

    public float movingStrength;

    public int jumpStrength;

    private bool jump;

    public RagdollOnCube2d()
    {
        this.literalInputX = "LAnalX";
        this.literalInputY = "LAnalY";
        this.literalButtonA = "ButtonA";
        this.movingStrength = 1f;
        this.jumpStrength = 10;
    }

    public virtual void Start()
    {
        if (this.secondPlayer)
        {
            // For example, "LAnalX" becomes "LAnalX2"; the input settings need matching entries.
            this.literalInputX = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalInputX, "2");
            this.literalInputY = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalInputY, "2");
            this.literalButtonA = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalButtonA, "2");
        }
    }

    public virtual void Update()
    {
        this.enableSteering = this.CheckForContact();
        if (this.enableSteering)
        {
            this.SimpleSteering();
        }
    }

    /// <summary>
    /// Returns true at the first direct child whose Contact component reports touching, and false
    /// when no child does or there are no children.
    /// </summary>
    public virtual bool CheckForContact()
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            object iter = enumerator.Current;
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(iter, "GetComponent", new object[]{ typeof(Contact) }), "touching")))
            {
                return true;
            }
        }
        return false;
    }

    public virtual void SimpleSteering()
    {
        float inputX = UnityEngine.Input.GetAxis(this.literalInputX);
        float inputY = UnityEngine.Input.GetAxis(this.literalInputY);
        this.movingDirection = new UnityEngine.Vector3(inputX, inputY, 0);
        // The jump check sits inside SimpleSteering, so it can fire only on frames with contact.
        // The impulse is straight up with a size of jumpStrength, whatever the stick does.
        if (UnityEngine.Input.GetButtonUp(this.literalButtonA))
        {
            this.movingPart.rigidbody.AddForce(Vector3.up * this.jumpStrength, UnityEngine.ForceMode.Impulse);
        }
    }

    public virtual void FixedUpdate()
    {
        if (this.enableSteering)
        {
            // For example, with movingStrength 1 and the stick fully right, a force of (1, 0, 0)
            // is added on each physics step.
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
