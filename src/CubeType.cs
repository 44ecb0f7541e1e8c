/*
 * An empty component; Update does nothing each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CubeType : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
    }

    public CubeType()
    {
    }
}
