/*
 * On Awake, moves this object to the scene root, then removes this component.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class PrefabFix_NoParent1 : MonoBehaviour
{
public void Awake (
)
{
transform.parent = null;
UnityEngine.Object.Destroy(this);
}

public void Main ()
{
}
}
