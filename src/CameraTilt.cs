/*
 * Rolls the object about its z axis toward minus the vertical input times tiltAngle, eased a share
 * of the way each frame by Slerp.
 */
using UnityEngine;

public class CameraTilt : MonoBehaviour {
public float smooth=2f;
public int tiltAcceptance=10;
public int tiltAngle=10;

public int currentTilt;
	
	// Update is called once per frame
	void Update () {
	
		float tilt= -Input.GetAxis("Vertical") * tiltAngle;

        Quaternion target = Quaternion.Euler(0, 0, tilt);
        transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
	
	}
}
