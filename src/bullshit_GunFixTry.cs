/*
 * Logs "x" or "x2" when the first or second player's fire button is pressed.
 */
using UnityEngine;

[System.Serializable]
public class bullshit_GunFixTry : MonoBehaviour {
	public Transform gun1;
	public Transform gun2;

	public void Update () {
		if(Input.GetButtonDown("ButtonX")){
			print("x");
		}
		if(Input.GetButtonDown("ButtonX2")){
			print("x2");
		}
		
	}
}
