/*
 * On Awake, moves every direct child of this object to the scene root.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class PrefabFix_NoParent : MonoBehaviour
{
public void Awake (
)
{
{
// Walks a List copy of the children, so detaching one doesn't change the set being walked.
IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(new List(transform));
while (enumerator.MoveNext()) {
object t = enumerator.Current;
if (!(t is Transform)) {
t = Boo.Lang.Runtime.RuntimeServices.Coerce(t, typeof(Transform));
}
Transform it = ((Transform)(t));
it.parent = null;
UnityRuntimeServices.Update(enumerator, it);
}
}
}

public void Main ()
{
}
}
