/*
 * Holding q or e applies a torque impulse about z to every rigidbody in defParts on each physics
 * step; q reverses the sign. If both keys are held, q wins.
 */
using UnityEngine;

[System.Serializable]
public class torquePC : MonoBehaviour {
	
	public Rigidbody[] defParts;
	
	private bool buttonMethod = true;
	private bool go;
	
	private int modif = 1;
	
	public int impulsiveStrength = -180;

	// Update is called once per frame
	public void Update () {
		InputButtonMethod();	
	}

	public void InputButtonMethod(){
		if(Input.GetKey("q")){
			go = true;
			modif = -1;
		}else if(Input.GetKey("e")){
			go = true;
			modif = 1;
		}else{go = false;}
	
	}
	
	public void FixedUpdate(){
		if(go){ActButtonMethod(defParts, modif);}
	}
	
	public void ActButtonMethod(Rigidbody[] parts, object modif){
		foreach(Rigidbody part in parts){
			// modif arrives boxed as an object, so it is converted to float before it scales the
			// torque.
			part.AddTorque(((Vector3.forward * impulsiveStrength) * System.Convert.ToSingle(modif)), ForceMode.Impulse);
		}
	}
	
}
