/*
 * Holds no state and does nothing each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class buildingPart : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
    }
}
