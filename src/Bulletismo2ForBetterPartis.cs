/*
 * Works like Bulletismo: JumpStart, run as a coroutine, stores the direction and holder, starts
 * the per-frame movement, and destroys the object after three seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bulletismo2ForBetterPartis : MonoBehaviour {
	private Transform holder;
	private bool go = false;
	public Vector3 directionn;
	public int speed = 10;
	
	private bool bulletImpact = true;
	private int impactStrength = 50;
	
	public Transform blood;
	public Transform sparks;
	
	public IEnumerator JumpStart (object dir, object hold) {
		holder = (Transform) hold;
		go = true;
		directionn = (Vector3) dir;
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	public void Update () {
		if(go){
			// Space.World keeps the path on the world direction that was passed in, whatever the
			// bullet's own rotation is.
			transform.Translate(directionn*speed*Time.deltaTime, Space.World);
		}
	}
}
