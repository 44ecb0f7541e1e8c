using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MacroFUF1 : MonoBehaviour {

	public Transform prefabRBD;
	public Transform ragdollRoot;
	
	public Array rigidbodyDraggers = new Array();
	
	private int myPlayerMask = 1 << 20;
	
	public void Start () {
		foreach (Transform tr in ragdollRoot) {
			tr.gameObject.AddComponent ("Snapshot");
		}
	}

	public void Update () {
		if (Input.GetMouseButtonDown(0)) { // Player holds mouse button...
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay (Input.mousePosition), out hit,100)) {

				var rigidbodyDragger = (Transform)Instantiate (prefabRBD, hit.point, Quaternion.identity);
				rigidbodyDragger.GetComponent<RBDFUF>().GetCreated (hit.point, hit.distance, hit.rigidbody);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.U)) {
			print ("made a bookmark");
			SaveSnapshot ();
		}
		
		if (Input.GetKeyDown(KeyCode.I)) {
			print ("load snapshot");
			LoadSnapshot ();
		}
		
		if (Input.GetKeyDown(KeyCode.O)) {
			PlayRBDs ();
		
		}
		
	}
	
	public void SaveSnapshot () {
		foreach (Transform tr in ragdollRoot) {
			tr.gameObject.GetComponent<Snapshot>().Savee ();
		}
	}
	
	public void LoadSnapshot () {
		foreach (Transform tr in ragdollRoot) {
			tr.gameObject.GetComponent<Snapshot>().Restoree ();
		}
	}
	
	public void PlayRBDs () {
		// Replays in recording order; entries stay in the list, so pressing O again replays them
		// all again.
		foreach (Transform tr in rigidbodyDraggers) {
			tr.GetComponent<RBDFUF>().Restore ();
		}
	}
	
	public void RBDmoveDone (Transform whatFinishedItsMove) {
		rigidbodyDraggers.Add (whatFinishedItsMove);
	
	}
}
