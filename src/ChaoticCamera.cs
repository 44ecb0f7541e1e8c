/*
 * Camera component whose update does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChaoticCamera : MonoBehaviour
{
    public new virtual void Update()
    {
    }

    public new virtual void Main()
    {
    }
}
