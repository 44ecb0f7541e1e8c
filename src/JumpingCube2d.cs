/*
 * Steers a rigidbody with named input axes while a child reports contact. When a named button is
 * released, it gives movingPart an impulse along the current stick direction scaled by
 * jumpStrength. Start chooses the axis and button names, appending "2" for a second player so that
 * two instances read separate controls. Update then checks contact and, on contact frames only,
 * reads input and may fire the impulse. movingDirection is applied only through that impulse.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class JumpingCube2d : UnityEngine.MonoBehaviour
{
    public bool secondPlayer;

    private string literalInputX;

    private string literalInputY;

    private string literalButtonA;

    public UnityEngine.Rigidbody movingPart;

    private bool enableSteering;

    private UnityEngine.Vector3 movingDirection;

    public int jumpStrength;

    public JumpingCube2d()
    {
        this.literalInputX = "LAnalX";
        this.literalInputY = "LAnalY";
        this.literalButtonA = "ButtonA";
        this.jumpStrength = 10;
    }

    public virtual void Start()
    {
        if (this.secondPlayer)
        {
            // For the second player the names become "LAnalX2", "LAnalY2" and "ButtonA2", so these
            // must exist in the input settings.
            this.literalInputX = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalInputX, "2");
            this.literalInputY = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalInputY, "2");
            this.literalButtonA = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.literalButtonA, "2");
        }
        UnityEngine.MonoBehaviour.print(this.literalButtonA);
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
    /// Returns true at the first direct child whose Contact reports touching; later children are
    /// not checked. Returns false when there are no children.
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
        if (UnityEngine.Input.GetButtonUp(this.literalButtonA))
        {
            // The impulse follows the stick. For example, input (0.5, 1, 0) with jumpStrength 10
            // gives an impulse of (5, 10, 0). With the stick centred the impulse is zero.
            this.movingPart.rigidbody.AddForce(this.movingDirection * this.jumpStrength, UnityEngine.ForceMode.Impulse);
        }
    }

    public virtual void Main()
    {
    }
}
