/*
 * Applies a right-stick force to this rigidbody, with input turned on by Mount and off by
 * Dismount. FixedUpdate always applies flightDirection. Dismount zeroes it, which is what stops
 * the push; otherwise the last stick direction would keep being applied after steering ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Steering : MonoBehaviour
{
    public bool steeringEnabled;

    public Vector3 flightDirection;

    public float flyingStrength;

    public Steering()
    {
        this.flyingStrength = 1f;
    }

    public virtual void Update()
    {
        if (this.steeringEnabled)
        {
            this.SimpleSteering();
        }
    }

    public virtual void Mount()
    {
        this.steeringEnabled = true;
    }

    public virtual void Dismount()
    {
        this.steeringEnabled = false;
        this.flightDirection = Vector3.zero;
    }

    public virtual void SimpleSteering()
    {
        float inputX = Input.GetAxis("RAnalX");
        // Negated, as in SimpleDrag, so the y force opposes the raw axis value.
        float inputY = -Input.GetAxis("RAnalY");
        this.flightDirection = new Vector3(inputX, inputY, 0);
    }

    public virtual void FixedUpdate()
    {
        this.rigidbody.AddForce(this.flyingStrength * this.flightDirection);
    }

    public virtual void Main()
    {
    }
}
