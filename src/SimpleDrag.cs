/*
 * Pushes this object's rigidbody on every physics step with a force taken from the right-stick
 * axes. The axes are read each frame in Update and scaled by flyingStrength.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SimpleDrag : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 flightDirection;

    public float flyingStrength;

    public SimpleDrag()
    {
        this.flyingStrength = 1f;
    }

    public virtual void Update()
    {
        this.SimpleSteering();
    }

    public virtual void SimpleSteering()
    {
        float inputX = UnityEngine.Input.GetAxis("RAnalX");
        // The vertical axis is negated, so pushing the stick one way moves the body the opposite
        // way on y.
        float inputY = -UnityEngine.Input.GetAxis("RAnalY");
        this.flightDirection = new UnityEngine.Vector3(inputX, inputY, 0);
    }

    public virtual void FixedUpdate()
    {
        this.rigidbody.AddForce(this.flyingStrength * this.flightDirection);
    }

    public virtual void Main()
    {
    }
}
