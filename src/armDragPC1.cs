/*
 * While the right mouse button is held, pushes movingPart toward the mouse and, if fix is set,
 * pushes counterPart the other way. R swaps movingPart with alternativeMovingPart.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class armDragPC1 : MonoBehaviour
{
public bool fix = true;

private bool togglee;

public float maxx = 2.3F;

public float specialMultiplayer = 1F;

public Rigidbody movingPart;

public Rigidbody alternativeMovingPart;

public Rigidbody counterPart;

public Transform wzgledemTrans;

private Vector3 movingDirection;

public int movingStrength = 100;

public void Update (
)
{
// This is read before the button checks, so the direction is first refreshed on the frame after
// the press.
if (togglee) {
GetDirection();
CheckerIfNotTooFar();
}
if (Input.GetMouseButtonDown(1)) {
togglee = true;
}
if (Input.GetMouseButtonUp(1)) {
togglee = false;
}
if (Input.GetKeyDown(KeyCode.R)) {
Rigidbody temp = alternativeMovingPart;
alternativeMovingPart = movingPart;
movingPart = temp;
}
}

public void CheckerIfNotTooFar (
)
{
var helper = ((movingPart.transform.position - counterPart.transform.position)).magnitude;
// Scales the force by how far the parts' distance falls short of maxx. A distance of 1.8 with maxx
// 2.3 gives 0.5, and beyond maxx the value turns negative.
specialMultiplayer = (maxx - helper);
}

public void FixedUpdate (
)
{
if (togglee) {
SlightDrag();
}
}

public void GetDirection (
)
{
Vector3 mousePosOnScreen = Input.mousePosition;
Vector3 mousePosInWorld = Camera.main.ScreenToWorldPoint(mousePosOnScreen);
Vector3 armPos = wzgledemTrans.position;
armPos.z = Camera.main.transform.position.z;
movingDirection = ((mousePosInWorld - armPos)).normalized;
// Gives the direction a length of 2, so with strength 100 and a multiplier of 0.5 the force has
// magnitude 100.
movingDirection = Vector3.Scale(movingDirection, new Vector3(2, 2, 2));
armPos.z = 0;
Debug.DrawRay(armPos, movingDirection, Color.yellow);
}

public void SlightDrag (
)
{
movingPart.rigidbody.AddForce(((movingStrength * movingDirection) * specialMultiplayer));
if (fix) {
counterPart.rigidbody.AddForce(((movingStrength * -movingDirection) * specialMultiplayer));
}
}

public void Main ()
{
}
}
