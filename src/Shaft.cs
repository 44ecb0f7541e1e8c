/*
 * Tracks contact and the last rigidbody hit, which Grot reads for its joint.
 */
using UnityEngine;

public class Shaft : MonoBehaviour {
	
	public bool touching;
	public Rigidbody wehit;
	
	void OnCollisionEnter(Collision other) {
		wehit = other.rigidbody;
		touching = true;
	}
	
	
	void OnCollisionExit(){	
		touching = false;
	}
}
