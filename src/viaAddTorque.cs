/*
 * Applies torque about z to every rigidbody in defParts. While buttonMethod is true, each ButtonB
 * press reverses the torque's sign, and holding ButtonB applies the torque every frame. Otherwise
 * the Triggers axis scales the torque.
 */
using UnityEngine;

[System.Serializable]
public class viaAddTorque : MonoBehaviour {
	
	public Rigidbody[] defParts;
	
	
	private bool buttonMethod = true;
	private int impulsiveStrength = -90;

	
	// Update is called once per frame
	public void Update () {
		if(buttonMethod){ InputButtonMethod(); }
		else{ 
			HelperSetter(); 
			InputTriggerMethod();
		}
	}
	public void InputButtonMethod(){
		if(Input.GetButtonDown("ButtonB")){
			impulsiveStrength = -impulsiveStrength;
		}
		if(Input.GetButton("ButtonB")){
			ActButtonMethod(defParts);
		}
	}
	public void InputButtonMethod2(){
		float a = Input.GetAxis("LAnalX");
		
		print(a);
		
		// InputButtonMethod2 keeps the torque sign opposite to the left stick: a stick value below
		// zero makes the strength positive, and one above zero makes it negative. For example, a
		// stick value of -0.3 turns -90 into 90.
		if(a < 0 && impulsiveStrength < 0){
			impulsiveStrength = -impulsiveStrength;
			print(1);
		}else if(a > 0 && impulsiveStrength > 0){
			impulsiveStrength = -impulsiveStrength;
			print(2);
		}
		
		print(impulsiveStrength);
		
		if(Input.GetButton("ButtonY")){
			ActButtonMethod(defParts);
		}
	}
	public void ActButtonMethod(Rigidbody[] parts){
		foreach(Rigidbody part in parts){
			part.AddTorque(Vector3.forward * impulsiveStrength);
		}
	}
	
	public void HelperSetter(){
		if(Input.GetButtonDown("ButtonB")){ impulsiveStrength += 10; }
		if(Input.GetButtonDown("ButtonB")){ impulsiveStrength -= 10; }
	}
	
	public void InputTriggerMethod(){
		float roll = Input.GetAxis("Triggers");
		ActTriggerMethod(roll, defParts);
	}
	
	public void ActTriggerMethod(float roll, Rigidbody[] parts){
		foreach(Rigidbody part in parts){
			part.AddTorque(roll*Vector3.forward * impulsiveStrength);
		}
	}
}
