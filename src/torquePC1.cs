/*
 * While Q or E is held, applies an impulse torque about z to every body in defParts on each
 * physics step.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class torquePC1 : MonoBehaviour
{
public Rigidbody[] defParts;

private bool buttonMethod = true;

private bool go;

private int modif = 1;

public int impulsiveStrength = -180;

public void Update (
)
{
InputButtonMethod();
}

public void InputButtonMethod (
)
{
// Q wins when both keys are held; Q gives modif -1 and E gives 1.
if (Input.GetKey(KeyCode.Q)) {
go = true;
modif = -1;
} else {
if (Input.GetKey(KeyCode.E)) {
go = true;
modif = 1;
} else {
go = false;
}
}
}

public void FixedUpdate (
)
{
if (go) {
ActButtonMethod(defParts, modif);
}
}

public void ActButtonMethod (
Rigidbody[] parts,
object modif
)
{
{
for (int i = 0, count = parts.Length; i < count; ++i) {
Rigidbody body = parts[i];
// With impulsiveStrength -180, E yields a torque of (0, 0, -180) and Q yields (0, 0, 180).
body.AddTorque((Vector3)Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", (Vector3.forward * impulsiveStrength), modif), ForceMode.Impulse);
}
}
}

public void Main ()
{
}
}
