/*
 * Lets two analog sticks push selected limbs. Update reads both sticks and toggles a side's
 * selection on LB or RB. FixedUpdate applies muscleStrength times the stick vector to that side's
 * active part and an equal opposite force to its counter part. A side gets no force until its
 * bumper has been pressed once, because the counter bodies start unset.
 */
using UnityEngine;

[System.Serializable]
public class PrincessOfPersiaSteering : MonoBehaviour {
	
	private string LxInput = "LAnalX";
	private string LyInput = "LAnalY";
	private string RxInput = "RAnalX";
	private string RyInput = "RAnalY";
	
	private Vector3 dirL;
	private Vector3 dirR;
	
	public Rigidbody[] leftParts;
	public Rigidbody[] rightParts;
	
	public Rigidbody[] counterParts;
	
	public int leftCurrentSelection = 1;
	public int rightCurrentSelection = 1;
	
	private Rigidbody counterLeft;
	private Rigidbody counterRight;
	
	public int muscleStrength = 100;

	// Update is called once per frame
	public void Update () {
		GetDirections();
		
		if(Input.GetButtonDown("LB")){
			SwitchSelectionLeft();
		}
		
		if(Input.GetButtonDown("RB")){
			SwitchSelectionRight();
		}
	}
	
	public void FixedUpdate () {
		ActualForces();
	}
	
	public void GetDirections(){
		
		
		float mx = Input.GetAxis(LxInput);
		float my = Input.GetAxis(LyInput);
		
		dirL = new Vector3(mx, my, 0);
		
		float mix = Input.GetAxis(RxInput);
		// The right stick's vertical axis is negated, while the left stick's is used as read.
		float miy = -Input.GetAxis(RyInput);
		
		dirR = new Vector3(mix, miy, 0);
		
	}
	
	public void SwitchSelectionLeft(){
		if(leftCurrentSelection == 1){
			leftCurrentSelection = 2;
		}else if(leftCurrentSelection == 2){
			leftCurrentSelection = 1;
		}
		
		// Slot 0 holds the active limb. The toggle alternates between indices 1 and 2 and copies
		// that body into slot 0, so leftParts needs at least three entries.
		leftParts[0] = leftParts[leftCurrentSelection];// dziala nie ruszac
		
		if(leftCurrentSelection == 1){
			counterLeft = counterParts[0];
		}else if(leftCurrentSelection == 2){
			counterLeft = counterParts[1];
		}else{ //free spin
			counterLeft = null;
		}
	}
	
	public void SwitchSelectionRight(){
		if(rightCurrentSelection == 1){
			rightCurrentSelection = 2;
		}else if(rightCurrentSelection == 2){
			rightCurrentSelection = 1;
		}
		
		rightParts[0] = rightParts[rightCurrentSelection];
		
		if(rightCurrentSelection == 1){
			counterRight = counterParts[0];
		}else if(rightCurrentSelection == 2){
			counterRight = counterParts[1];
		}else{ //free spin
			counterRight = null;
		}
	}
	
	public void ActualForces(){
		Vector3 shaBoom;
		
		if(counterLeft != null){
			shaBoom = muscleStrength* dirL;
			leftParts[0].AddForce(shaBoom);
			counterLeft.AddForce(-shaBoom);
		}
		
		if(counterRight){
			shaBoom = muscleStrength* dirR;
			rightParts[0].AddForce(shaBoom);
			counterRight.AddForce(-shaBoom);
		}
	}
}
