/*
 * Pushes target upward whenever the ground is within legsLength below it.
 */
using UnityEngine;

[System.Serializable]
public class o : MonoBehaviour {
	
	public Transform target;
	
	public float legsLength = 6.0f;
	public int stabilizerStrength = 10;
	
	public void Update (){
		Stabilizer();
	}
		
	public void Stabilizer(){
		RaycastHit hit;
		if( Physics.Raycast(target.position, -Vector3.up, out hit, legsLength) ){
			float to_ziemi = hit.distance;
			// The force scales with the unused leg length: with length 6 and a hit at 4, the force
			// is 2 × 10 = 20 upward.
			target.rigidbody.AddForce(Vector3.up * stabilizerStrength * (legsLength - to_ziemi));
		}
	}
}
