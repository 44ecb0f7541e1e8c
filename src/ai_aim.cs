/*
 * While active, it pushes one rigidbody toward a target body part. When fix is set, it also pushes
 * a counterpart rigidbody the opposite way. The force is scaled by how far apart the two bodies
 * are compared with maxx. It is active while the right mouse button is held, and otherwise
 * whenever the time scale is below 1. Update computes the direction and the multiplier, and
 * FixedUpdate applies the forces.
 */
using UnityEngine;

[System.Serializable]
public class ai_aim : MonoBehaviour {
public bool fix = true;
private bool togglee;
private bool timeRelated = true;
public float maxx = 2.3f;
public float specialMultiplayer = 1;
public Rigidbody movingPart;
public Rigidbody counterPart;
public Transform wzgledemTrans;
public Transform targetPlayersBodyPart;
private Vector3 movingDirection;
public int movingStrength = 100;

public void Update () {

if (togglee)
{
GetDirection();
CheckerIfNotTooFar();
}

if (Input.GetMouseButtonDown(1))
{
timeRelated = false;
togglee = true;
}
else if (Input.GetMouseButtonUp(1))
{
timeRelated = true;
togglee = false;
}
// When right mouse control is not in use, the time scale decides: exactly 1 turns pushing off,
// below 1 turns it on, and above 1 leaves the state as it was.
if (timeRelated)
{
if(Time.timeScale < 1) togglee = true;
if(Time.timeScale == 1) togglee = false;
}
}

public void CheckerIfNotTooFar()
{
 float distance = (movingPart.transform.position - counterPart.transform.position).magnitude;
  // The multiplier falls as the parts separate. With maxx 2.3 and a distance of 1.3 it is 1.0.
  // Past 2.3 it turns negative, which reverses both forces.
  specialMultiplayer = maxx - distance ;
}

public void FixedUpdate()
{
if( togglee )
SlightDrag();
}

public void GetDirection()
{
 Vector3 pointOnGrav = targetPlayersBodyPart.position;
 Vector3 here = wzgledemTrans.position;
// The origin takes the camera's z before the direction is computed, so the direction carries a z
// component. Resetting z afterwards affects only the debug ray.
here.z = Camera.main.transform.position.z;
movingDirection = (pointOnGrav - here).normalized;
// Scaling the unit vector by 2 gives it a length of 2, which doubles every applied force.
movingDirection = Vector3.Scale(movingDirection , new Vector3(2 , 2, 2));
 here.z = 0;
 
Debug.DrawRay(here , movingDirection , Color.yellow);
}

public void SlightDrag()
{
movingPart.GetComponent<Rigidbody>().AddForce(movingStrength * movingDirection * specialMultiplayer);
if (fix)counterPart.GetComponent<Rigidbody>().AddForce(movingStrength * -movingDirection * specialMultiplayer);
}
}
