/*
 * It moves an AI ragdoll along x to keep a preferred distance from the player. While any child
 * reports contact, it rolls the listed parts and pushes the moving body toward the player when the
 * player is farther away than minimalDistanceToMove, or away when the player is closer. At most
 * once per triggerDelay, a random roll may make it jump or choose a new preferred distance. Update
 * decides the direction and the flags, and FixedUpdate applies the torque and force.
 */
using UnityEngine;

[System.Serializable]
public class aim_movement : MonoBehaviour {
private bool rollGo;
private int rollModifier = 1;
public int closestDistance = 7;
public int furthestDistance = 17;
public int rollStrength = -180;
public Rigidbody[] defParts;
public Rigidbody movingPart;
private bool inContact;
private bool enableCube2d;
private bool willToMove;
public float movingStrength = 1;
private Vector3 movingDirection;
public Transform playerCore;
public int minimalDistanceToMove = 15;
public int jumpStrength = 10;
public float triggerDelay = 1.0f;
private float nextTrigger;

public void Start()
{
// Integer Random.Range excludes the upper bound, so the default limits give a distance from 7 to
// 16.
minimalDistanceToMove = Random.Range(closestDistance , furthestDistance);
}

public void Update () {

inContact = CheckForContact();
 
if(inContact)
{
// Nothing here ever clears rollGo or willToMove. After the first contact the parts keep rolling
// even when no child is touching.
rollGo = true;
willToMove = true;
	if( Trigger() )
	{
	// ys falls in [0, 3). A value below 1 (about a third of triggers) jumps, and a value between
	// 1.3 and 1.7 (about 13%) picks a new preferred distance.
	float ys = Random.Range(0f , 3f );
	if( ys < 1 ) Jump();
		if( ys > 1.3f && ys < 1.7f ) minimalDistanceToMove = Random.Range(closestDistance , furthestDistance);
	}
}

movingDirection = playerCore.position - movingPart.position;

float distance = Mathf.Abs(movingPart.position.x - playerCore.position.x);
 movingDirection.Normalize();
movingDirection.z = 0;
movingDirection.y = 0;
 // Only x survives, so the push runs along x with length equal to the normalized x part. It is
 // reversed when the player is closer than the preferred distance; for example, a distance of 5
 // against a preferred 10 moves the body away.
 if( !(distance >= minimalDistanceToMove) ) movingDirection = -movingDirection;
 
 // The sign of the roll torque follows the chosen horizontal direction.
 if (movingDirection.x < 0) rollModifier = -1;
 else rollModifier = +1;
}

public void FixedUpdate()
{
if(rollGo) foreach (Rigidbody i in defParts) i.AddTorque(Vector3.forward * rollStrength * rollModifier );
if(inContact && willToMove)
	{movingPart.GetComponent<Rigidbody>().AddForce(movingStrength * movingDirection );}
}

public bool CheckForContact()
{
foreach (Transform a in transform)
{
// This reads touching from the Contact component on each direct child. Any single touching child
// counts as contact.
if ((a.GetComponent("Contact") as Contact).touching) return true;
}
return false;
}

public void Jump()
{
if(inContact) movingPart.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpStrength , ForceMode.Impulse);
}

public bool Trigger()
{
if( !(Time.time < nextTrigger) )
{
// The next trigger time is set only when a trigger fires, so triggers come at most once per
// triggerDelay seconds.
nextTrigger = Time.time + triggerDelay;
return true;
}
else return false;
}
}
