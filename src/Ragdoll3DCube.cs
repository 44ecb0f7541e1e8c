/*
 * Moves and spins a ragdoll from the left stick and triggers by applying forces to one chosen
 * rigidbody in FixedUpdate. CheckTouching can combine the ground flags of ContactCheckers on the
 * child objects.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ragdoll3DCube : MonoBehaviour
{
    public Rigidbody partToMove;

    public bool touching;

    public int rollingStrength = 10;

    public int movingStrength = 10;

    public new virtual void Start()
    {
    }

    public new virtual void Update()
    {
        // Forced true every frame, so FixedUpdate always applies the move force.
        touching = true;
    }

    public virtual bool CheckTouching()
    {
        bool any = false;
        object child;
        // Walks the direct children of this transform; one child touching is enough to return
        // true.
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
        while (enumerator.MoveNext()) {
            child = enumerator.Current;
            // Each child must have a ContactCheckers component for its flag to be read.
            if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof(ContactCheckers)}), "touching"))) any = true;
        }
        return any;
    }

    public virtual Vector3 MovingDir()
    {
        // The horizontal axis is negated, so stick left moves toward +X.
        float chord = -Input.GetAxis("LAnalX");
        float pull = Input.GetAxis("LAnalY");
        return new Vector3(chord, pull, 0);
    }

    public virtual float Roll()
    {
        // E.g. a full trigger (1) times 10 gives 10 units of torque.
        return Input.GetAxis("Triggers") * rollingStrength;
    }

    public new virtual void FixedUpdate()
    {
        if (touching) partToMove.AddForce(movingStrength * MovingDir());
        // Applied as an impulse about the part's local up every physics step, whether touching or
        // not.
        partToMove.AddRelativeTorque(Vector3.up * Roll(), ForceMode.Impulse);
    }

    public new virtual void Main()
    {
    }
}
