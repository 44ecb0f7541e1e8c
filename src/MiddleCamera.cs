/*
 * Each LateUpdate, eases the camera toward the midpoint of both players at z -10.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class MiddleCamera : MonoBehaviour
{
public Transform player1;

public Transform player2;

public void LateUpdate (
)
{
AdjustTheCamera();
}

public void AdjustTheCamera (
)
{
// Skipped while player2 is unassigned or destroyed.
if (((bool)player2)) {
Vector3 pos1 = player1.position;
Vector3 pos2 = player2.position;
Vector3 centerOfPlayers = new Vector3((pos1.x + pos2.x) / 2, (pos1.y + pos2.y) / 2, -10);
// Closes deltaTime times 3 of the gap each frame, which is 5% at 60 fps.
transform.position = Vector3.Lerp(transform.position, centerOfPlayers, Time.deltaTime * 3);
}
}

public void Main ()
{
}
}
