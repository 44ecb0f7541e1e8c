using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class RBDFUF : MonoBehaviour {

	public float spring = 50.0f;
	public float damper = 5.0f;
	public float drag = 10;
	public float angularDrag = 5;
	public float distance = .2f;

	private SpringJoint springJoint;

	public Array inputArray = new Array();
	
	public Transform macroBearer;
	
	public string nameOfMacroBearer = "Steering";

	public Rigidbody saveConnectedBodyForLater;

	private object oldDrag;
	private object oldAngularDrag;
	private bool record;
	private object tempHitDistance;
	
	public void Update () {
		if (record) {
			if (Input.GetMouseButtonUp(0)) {
				record = false;
				if (springJoint.connectedBody) { // if there's an object that is dragged by the player
					springJoint.connectedBody.drag = (float)oldDrag; // ... reset original drag and angularDrag values back to the object
					springJoint.connectedBody.angularDrag = (float)oldAngularDrag;
					saveConnectedBodyForLater = springJoint.connectedBody;
					springJoint.connectedBody = null; // .. and detach object from player by reseting the attachment point

					macroBearer.GetComponent<MacroFUF1>().RBDmoveDone(this.transform);
				}
			}
		}
	}

	public void GetCreated (object hitPoint, object hitDistance, object hitRigidbody) {
		macroBearer = GameObject.Find (nameOfMacroBearer).transform;
		saveConnectedBodyForLater = (Rigidbody)hitRigidbody;
		springJoint = GetComponent<SpringJoint> ();
		
		springJoint.transform.position = (Vector3)hitPoint;
		springJoint.anchor = Vector3.zero;
		springJoint.spring = spring;
		springJoint.damper = damper;
		springJoint.maxDistance = distance;
		springJoint.connectedBody = (Rigidbody)hitRigidbody;
		
		tempHitDistance = hitDistance;
		record = true;
		oldDrag = springJoint.connectedBody.drag;
		oldAngularDrag = springJoint.connectedBody.angularDrag;
		
		springJoint.connectedBody.drag = drag; // for smooth movement
		springJoint.connectedBody.angularDrag = angularDrag;
	}
	
	public bool restoreReady;
	
	public void FixedUpdate () {
		if (record)
			DragObject();
		else {
			if (restoreReady)
				ReplayDrag();
		}
	}
	
	public void DragObject () {
		var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		print(distance);
		var tempMouse3D = ray.GetPoint (System.Convert.ToSingle(tempHitDistance)); //for keeping initial distance between player and the object		
		inputArray.Add (tempMouse3D);
		
		springJoint.transform.position = tempMouse3D;
	}
	
	
	private int countSavingArray;
	public void Restore () {
		restoreReady = true;
		countSavingArray = 0;
		springJoint.connectedBody = saveConnectedBodyForLater;
		oldDrag = springJoint.connectedBody.drag; // save original drag and angular drag values
		oldAngularDrag = springJoint.connectedBody.angularDrag;
		
		springJoint.connectedBody.drag = drag; // for smooth movement
		springJoint.connectedBody.angularDrag = angularDrag;
	}
	
	public void ReplayDrag () {
		
		if (countSavingArray == inputArray.Count) {
			restoreReady = false;
			if (springJoint.connectedBody) { // if there's an object that is dragged by the player
				springJoint.connectedBody.drag = (float)oldDrag; // ... reset original drag and angularDrag values back to the object
				springJoint.connectedBody.angularDrag = (float)oldAngularDrag;
				
				springJoint.connectedBody = null; // .. and detach object from player by resetting the attachment point
			}
			return;
		}
		
		springJoint.transform.position = (Vector3)inputArray[countSavingArray];
		countSavingArray++;
	}
}
