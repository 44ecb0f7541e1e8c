using UnityEngine;

// Attach this to BALL

public class ScriptMoving : MonoBehaviour {
	
	public int maxAngVel = 100;
	float roll;
	public int rollStrenght = 1000;

	// Use this for initialization
	public void Start () {
	
	rigidbody.maxAngularVelocity = maxAngVel;
	
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		roll = GetControlls();
	
	}
	
	public float GetControlls(){
	
	return Input.GetAxis("Triggers");
	
	}
	
	
	public void FixedUpdate (){
		ActuallyMove();
	
	}
	
	public void ActuallyMove(){
	
		rigidbody.maxAngularVelocity = maxAngVel;
		rigidbody.AddTorque(Vector3.forward * roll * rollStrenght);

	}
	
}
