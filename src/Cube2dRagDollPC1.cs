/*
 * Pushes movingPart from axis input while any child Contact reports touching, and adds an upward
 * impulse on Space release while any child reports jumpable. Update picks the steering state and
 * the direction, and FixedUpdate then applies the force.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class Cube2dRagDollPC1 : MonoBehaviour
{
public bool steeringAlwaysTrue = false;

public Rigidbody movingPart;

private bool enableSteering;

public bool globalJumpable = false;

private Vector3 movingDirection;

public float movingStrength = 1;

public int jumpStrength = 10;

private bool jump = false;

public void Update (
)
{
if (steeringAlwaysTrue) {
enableSteering = true;
} else {
// Skipped when steeringAlwaysTrue is set, so globalJumpable then keeps its previous value.
enableSteering = CheckForContact();
}
if (enableSteering) {
SimpleSteering();
}
if (globalJumpable && (Input.GetKeyUp(KeyCode.Space))) {
movingPart.rigidbody.AddForce((Vector3.up * jumpStrength), ForceMode.Impulse);
}
}

/// <summary>
/// Reads touching and jumpable from the Contact on each direct child. The result is true when any
/// child touches, and globalJumpable becomes true when any child is jumpable.
/// </summary>
public bool CheckForContact (
)
{
globalJumpable = false;
bool jumpableModifier = false;
{
IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
while (enumerator.MoveNext()) {
object item = enumerator.Current;
object script = UnityRuntimeServices.Invoke(item, "GetComponent", new object[]{typeof(Contact)}, typeof(MonoBehaviour));
UnityRuntimeServices.Update(enumerator, item);
if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(script, "touching"))) {
jumpableModifier = true;
}
if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(script, "jumpable"))) {
globalJumpable = true;
}
}
}
return jumpableModifier;
}

public void SimpleSteering (
)
{
float hor = Input.GetAxis("Horizontal");
float vert = Input.GetAxis("Vertical");
movingDirection = new Vector3(hor, vert, 0);
}

public void FixedUpdate (
)
{
if (enableSteering) {
movingPart.rigidbody.AddForce((movingStrength * movingDirection));
if (jump) {
jump = false;
}
}
}

public void Main ()
{
}
}
