/*
 * Pushes movingPart along one analog stick's direction with movingStrength. When fix is set, it
 * pushes counterPart the opposite way, so the net force on the pair is zero. Start chooses the
 * stick and the player suffix, and the axis names stay fixed after that.
 */
using UnityEngine;

[System.Serializable]
public class t : MonoBehaviour {
	private string xInput = "RAnalX";
	private string yInput = "RAnalY";
	
	public bool player2;
	public bool fix = true;
	public bool secondAnalog;
	
	public Rigidbody movingPart;
	public Rigidbody counterPart;
	
	private Vector3 movingDirection;
	
	public int movingStrength = 100;

	// Use this for initialization
	public void Start () {
		if(secondAnalog){
			xInput = "LAnalX";
			yInput = "LAnalY";
		}
		
		if(player2){
			xInput += "2";
			yInput += "2";
		}
	}
	
	// Update is called once per frame
	public void Update () {
		GetDirection();
	}
	
	public void FixedUpdate(){
		SlightDrag();
	}
	
	public void GetDirection(){
		float mox = Input.GetAxis(xInput);
		float moy = -Input.GetAxis(yInput);
		
		movingDirection = new Vector3(mox, moy, 0);
		
	}
	
	public void SlightDrag(){
		movingPart.rigidbody.AddForce(movingStrength *movingDirection);
		if(fix){
			counterPart.rigidbody.AddForce(movingStrength*-movingDirection);
		}
	}
}
