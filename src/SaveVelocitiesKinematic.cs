/*
 * Works like SaveVelocities, but linear velocity comes from how far the transform moved between
 * physics steps rather than from the rigidbody. This way motion made by setting the transform
 * directly is also captured. Replay writes the recorded values to the body after making it
 * non-kinematic.
 */
using UnityEngine;
using UnityScript.Lang;
 
[System.Serializable]
public class SaveVelocitiesKinematic : MonoBehaviour {
	public Vector3 trPosition;
	public Quaternion trRotation;
	
	private bool startSaving;
	public Vector3 tempPosition;
	public Array arrayVel = new Array();
	public Array arrayAngVel = new Array();
	
	public int restoringCount;
	public bool startRestoring;
	
	public void StartSaving () {
		trPosition = this.transform.position;
		trRotation = this.transform.rotation;
		
		tempPosition = this.transform.position;
		startSaving = true;
		arrayVel.Clear();
		arrayAngVel.Clear();
	}
	
	public void FixedUpdate () {
		if (startSaving) {
			var vel = (transform.position - tempPosition);
			// 50 equals 1 / 0.02, so this turns per-step displacement into units per second for a
			// 0.02 s fixed step; e.g. 0.1 moved gives 5.
			arrayVel.Add(vel*50);
			tempPosition = transform.position;
			arrayAngVel.Add(rigidbody.angularVelocity);
		}
		else if (startRestoring) {
			rigidbody.velocity = (Vector3)arrayVel[restoringCount];
			rigidbody.angularVelocity = (Vector3)arrayAngVel[restoringCount];
			restoringCount++;
			
			if (restoringCount == arrayVel.Count) 
				StopRestoring ();
		
		}
	}
	
	public void StopSaving () {
		startSaving = false;
	}
	
	public void StartRestoring () {
		this.transform.position = trPosition;
		this.transform.rotation = trRotation;
		rigidbody.isKinematic = false;
		
		startRestoring = true;
		restoringCount = 0;
	}
	
	public void StopRestoring () {
		startRestoring = false;
	}
}
