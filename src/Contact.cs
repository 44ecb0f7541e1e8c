/*
 * Tracks whether this body part touches ground or scenery, and shoves away other ragdoll bodies it
 * hits. Collisions inside its own hierarchy are ignored; contact with objects whose root name
 * lacks "Ragdoll" sets the touching and jumpable flags, and contact with other ragdolls gives them
 * an impulse.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Contact : ImpactScript
{
    public bool touching;

    private bool impactHits = true;

    private int impactStrength = 25;

    public bool jumpable;

    public new virtual void OnCollisionEnter(Collision other)
    {
        // Parts of the same ragdoll share a root, so they never count as contact.
        if (other.transform.root == transform.root) return;
        if (!((other.transform.root).name.Contains("Ragdoll"))) {
            jumpable = true;
            touching = true;
        }
        else if (impactHits) {
            // Pushes the other body straight away from this one with an impulse of 25, which needs
            // a rigidbody on the other object.
            Vector3 dir = (other.transform.position - transform.position).normalized;
            other.rigidbody.AddForce(dir * impactStrength, ForceMode.Impulse);
        }
    }

    public new virtual void OnCollisionExit(Collision collision)
    {
        // Any exit clears both flags, even if other contacts remain.
        touching = false;
        jumpable = false;
    }

    public new virtual void Main()
    {
    }
}
