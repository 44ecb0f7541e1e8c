/*
 * Grabs a non-kinematic rigidbody hit under the cursor on left click and, until release, pushes it
 * each physics step with a force scaled from the viewport offset between the grabbed point and the
 * cursor. Update picks the body and sets the flag; FixedUpdate applies the force.
 */
using UnityEngine;

//attach to interactor
[System.Serializable]
public class DragByAddingForces : MonoBehaviour {
	public Rigidbody draggedBody;

	public Vector3 punktWgOsobistychProporcji;
	public bool startDragging;
	public int strengthModifier = 1;

	
	public void Update () {
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit;
			if (!Physics.Raycast(Camera.main.ScreenPointToRay (Input.mousePosition), out hit,100))
				return;
			if (!hit.rigidbody || hit.rigidbody.isKinematic)
				return;
				
			startDragging = true;
			draggedBody = hit.rigidbody;
			// Kept in the body's local space so the grabbed point moves and turns with the body.
			punktWgOsobistychProporcji = hit.transform.InverseTransformPoint(hit.point);
		}
		
		if (Input.GetMouseButtonUp(0)) 
			startDragging = false;
	}
	
	public void FixedUpdate ()
	{
		if (startDragging)
			Dragging ();
	}

	
	public void Dragging () {
		var globalStartLocal = draggedBody.transform.TransformPoint(punktWgOsobistychProporcji);
 		var toCursorStart = Camera.main.WorldToViewportPoint (globalStartLocal); // current position
 		var toCursorEnd = Camera.main.ScreenToViewportPoint (Input.mousePosition); // end position is end

		var diff = toCursorEnd - toCursorStart;
		print (diff);
		// Depth is dropped, which the world-to-viewport call fills with camera distance; e.g. a
		// half-screen offset in x gives force x = 0.5 × strengthModifier.
		diff.z = 0;
		print (diff);
		draggedBody.AddForce (strengthModifier * diff);
		
	}
}
