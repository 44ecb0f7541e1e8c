using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class RigidbodyDragger : MonoBehaviour {

	public Array savingArray = new Array ();

	public float spring = 50.0f;
	public float damper = 5.0f;
	public float drag = 10;
	public float angularDrag = 5;
	public float distance = .2f;
	public Transform macroBearer;

	private SpringJoint springJoint;
	private int countSavingArray;
	
	public Rigidbody saveConnectedBodyForLater;

	public bool restoreReady;
	public void GetCreated (object hitPoint, object hitDistance, object hitRigidbody) {

		macroBearer = GameObject.Find("Steering").transform;
		springJoint = GetComponent<SpringJoint> ();
		
		springJoint.transform.position = (Vector3)hitPoint;
		springJoint.anchor = Vector3.zero;
		springJoint.spring = spring;
		springJoint.damper = damper;
		springJoint.maxDistance = distance;
		springJoint.connectedBody = (Rigidbody)hitRigidbody;
		
		// for keeping distance between player and the dragged object constant
		StartCoroutine ("DragObject",hitDistance);
	}

	public IEnumerator DragObject (float distance) {
		var oldDrag = springJoint.connectedBody.drag; // save original drag and angular drag values
		var oldAngularDrag = springJoint.connectedBody.angularDrag;
		
		springJoint.connectedBody.drag = drag; // for smooth movement
		springJoint.connectedBody.angularDrag = angularDrag;
		
		var mainCamera = FindCamera ();
		while (Input.GetMouseButton(0)) { // for as long as player holds the button, drag the rigidbody
			var ray = mainCamera.ScreenPointToRay (Input.mousePosition);
			var tempMouse3D = ray.GetPoint(distance); //for keeping initial distance between player and the object
			
			savingArray.Add (tempMouse3D);

			springJoint.transform.position = tempMouse3D;
			yield return null;
		}
		
		// if button has been released....
		if (springJoint.connectedBody) { // if there's an object that is dragged by the player
			springJoint.connectedBody.drag = oldDrag; // ... reset original drag and angularDrag values back to the object
			springJoint.connectedBody.angularDrag = oldAngularDrag;

			saveConnectedBodyForLater = springJoint.connectedBody;

			springJoint.connectedBody = null; // .. and detach object from player by resetting the attachment point
			
			macroBearer.GetComponent<Macro>().rigidbodyDraggers.Add(this.transform);
			
			restoreReady = true;
		}
	}
	
	public void ReplayMovement () {
	
		StartCoroutine ("ReplayDrag");
	
	}
	
	public IEnumerator ReplayDrag () {
		countSavingArray = 0;
		springJoint.connectedBody = saveConnectedBodyForLater;
		var oldDrag = springJoint.connectedBody.drag; // save original drag and angular drag values
		var oldAngularDrag = springJoint.connectedBody.angularDrag;
		
		springJoint.connectedBody.drag = drag; // for smooth movement
		springJoint.connectedBody.angularDrag = angularDrag;
		
		var mainCamera = FindCamera ();
print(restoreReady);
		while (restoreReady && countSavingArray < savingArray.Count) {
print("ve been inside"+Time.time);
			springJoint.transform.position = (Vector3)savingArray[countSavingArray];
			countSavingArray++;
		
			yield return null;
		}
		
		if (springJoint.connectedBody) { // if there's an object that is dragged by the player
print("ve been outside"+Time.time);
			springJoint.connectedBody.drag = oldDrag; // ... reset original drag and angularDrag values back to the object
			springJoint.connectedBody.angularDrag = oldAngularDrag;

			springJoint.connectedBody = null; // .. and detach object from player by resetting the attachment point
		}
	}
	
	public Camera FindCamera () {
		if (camera)
			return camera;
		else
			return Camera.main;
	}
}
