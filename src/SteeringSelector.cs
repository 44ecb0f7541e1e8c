/*
 * Declares a component whose Update and Main methods do nothing.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class SteeringSelector : MonoBehaviour
{
public void Update (
)
{
}

public void Main ()
{
}
}
