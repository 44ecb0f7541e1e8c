/*
 * Removes a spawned bullet once it hits anything, or after timeSelfDesc seconds when selfDestruct
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BulletSelfDesc : MonoBehaviour
{
    public bool selfDestruct;

    public float timeSelfDesc = 1f;

    public new virtual void Start()
    {
        // When selfDestruct is false only this component is removed, not the bullet, so neither
        // the timer nor the collision handler outlives this frame.
        if (!selfDestruct) Destroy(this);
        StartCoroutine(SelfDesc());
    }

    public virtual System.Collections.IEnumerator SelfDesc()
    {
        // Waits the configured lifetime, 1 second by default, before destroying the whole object.
        yield return new WaitForSeconds(timeSelfDesc);
        Destroy(gameObject);
    }

    public new virtual void OnCollisionEnter(Collision other)
    {
        Destroy(gameObject);
    }

    public new virtual void Main()
    {
    }
}
