using UnityEngine;

// Attach this to PICKABLE OBJECTS

public class lettersCorrection : MonoBehaviour {

	
	
	public Quaternion initialRotation;
	
		// Use this for initialization
	public void Start () {
	
		initialRotation = transform.rotation;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
