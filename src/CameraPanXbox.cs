/*
 * While RB is held, the right stick pans this object in its local X/Y plane at up to speedPan
 * units per second.
 */
using UnityEngine;

public class CameraPanXbox : MonoBehaviour {
	public float speedPan = 5f;
	// Update is called once per frame
	void Update () {
		if (Input.GetButton("RB"))
		{
			float hRStick = Input.GetAxis("RAnalX");
			float vRStick = -Input.GetAxis("RAnalY");
			
			Vector3 move = new Vector3(hRStick, vRStick, 0);
			transform.Translate(move * Time.deltaTime * speedPan);
		}
	}
}
