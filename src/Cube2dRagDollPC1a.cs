/*
 * Steers a ragdoll with the left stick. Update decides whether steering is on, either from a flag
 * or from its children's contact state, and stores the stick direction. FixedUpdate then turns
 * that direction into force on movingPart, and releasing ButtonA adds an upward impulse once a
 * jumpable contact has been reported.
 */
using UnityEngine;

public class Cube2dRagDollPC1a : MonoBehaviour {
	
	public bool steeringAlwaysTrue;
	public Rigidbody movingPart;
	bool enableSteering;
	public bool globalJumpable=false;
	Vector3 movingDirection;
	public float movingStrength=1;
	public int jumpStrength=10;
	bool jump=false;
	// Update is called once per frame
	void Update () {
		
		// When steeringAlwaysTrue is set, CheckForContact is skipped, so globalJumpable keeps its
		// last value.
		if (steeringAlwaysTrue){
			
			enableSteering=true;
		}
		else{
			enableSteering=CheckForContact();
		}
		
		if (enableSteering) SimpleSteering();
		
		if (globalJumpable && Input.GetButtonUp("ButtonA")) movingPart.rigidbody.AddForce(Vector3.up*jumpStrength, ForceMode.Impulse);
	}
	
	
	
		/// <summary>
		/// Every direct child needs a Contact. The method returns true if any child is touching,
		/// and sets globalJumpable if any child is jumpable.
		/// </summary>
		bool CheckForContact(){
		
		globalJumpable=false;
		
		bool jump=false;
		foreach (Transform child in transform){
	        
			var thisDupa=child.GetComponent<Contact>();
			
			if (thisDupa.touching) jump=true;
			if (thisDupa.jumpable) globalJumpable=true;
			
			}
		
		return jump;
	}
	
	void SimpleSteering(){
		float n=Input.GetAxis("LAnalX");
	    float m=Input.GetAxis("LAnalY");
		movingDirection=new Vector3(n,m,0);
	}
	void FixedUpdate(){
		if (enableSteering){
		     movingPart.rigidbody.AddForce((movingStrength)*movingDirection);
		     if (jump) jump=false;
		}
	}
	
}
