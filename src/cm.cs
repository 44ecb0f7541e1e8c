/*
 * Moves the attached CharacterController across the XZ plane from the Horizontal and Vertical
 * input axes, scaled by moveSpeed.
 */
using UnityEngine;

// Attach this to CAMERA

public class cm : MonoBehaviour {
	
	public CharacterController controller;
	
	
	public bool bullshit = true;
	public bool topDown;
	public bool simpleMove;
	public float moveSpeed = 3;
	// Use this for initialization
	public void Start () {
	
		controller = GetComponent<CharacterController>();
	
	
	}
	
	public void Move(){
	
	
	
		Vector3 moveDirection = new Vector3(
			Input.GetAxis ("Horizontal") , 0 , 
			Input.GetAxis ("Vertical"));
	
	
		moveDirection = moveDirection * moveSpeed;

		// SimpleMove takes a velocity per second and applies gravity itself, while Move takes a
		// displacement for this frame, so it needs the deltaTime factor.
		if (simpleMove)
			controller.SimpleMove(moveDirection);
		else
		controller.Move(moveDirection * Time.deltaTime);
	
	}
}
