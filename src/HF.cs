/*
 * Pushes the rigidbody in the x-y plane from the right stick axes, scaled by speed (5), and spins
 * it about z from the Triggers axis, scaled by speed2 (0.1), once per frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HF : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        this.Steering();
    }

    public virtual void Steering()
    {
        UnityEngine.Vector3 direction = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("RAnalX"), UnityEngine.Input.GetAxis("RAnalY"), 0);
        this.rigidbody.AddForce((direction * this.speed));
        this.rigidbody.AddTorque((UnityEngine.Vector3.forward * (UnityEngine.Input.GetAxis("Triggers") * this.speed2)));
    }

    public HF()
    {
        this.var2 = 0.1f;
        this.speed2 = 0.1f;
        this.speed = 5f;
    }

    public float var2;
    public float speed2;
    public float speed;
}
