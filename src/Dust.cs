/*
 * Spawns an inkSparks copy and sends it Creation when contact begins, at the first contact point,
 * and again when contact ends.
 */
using UnityEngine;

public class Dust : MonoBehaviour {
	public Transform inkSparks;
	
	//Creating sparks on collision...
	void OnCollisionEnter(Collision collision){
		Transform newInkSparks = Instantiate (inkSparks, collision.contacts [0].point, Quaternion.identity) as Transform;
		newInkSparks.GetComponent ("inkSparks").SendMessage ("Creation");
	}
	
	void OnCollisionExit(Collision collision){
		// On exit, this object's own position is used instead of a contact point.
		Transform newInkSparks = Instantiate (inkSparks, transform.position, Quaternion.identity) as Transform;
		newInkSparks.GetComponent ("inkSparks").SendMessage ("Creation");
	}
}
