/*
 * Turns one of two rigidbody groups with a continuous torque while a or d is held, with a giving
 * the negative direction. Pressing the same key twice in a row switches which group is used: d
 * then d swaps the groups, while d then a keeps the current one.
 */
using UnityEngine;

[System.Serializable]
public class torquePCzmianaNog : MonoBehaviour {
	
	public Rigidbody[] defParts;
	public Rigidbody[] defParts2;
	
	private bool buttonMethod = true;
	public bool set1 = true;
	public bool lastE;
	public bool lastQ;
	private bool go;
	
	private int modif = 1;
	
	public int impulsiveStrength = -180;

	// Update is called once per frame
	public void Update () {
		InputButtonMethod();	
	}
	
	public void InputButtonMethod(){
		if(Input.GetKey("a")){
			go = true;
			modif = -1;
		}else if(Input.GetKey("d")){
			go = true;
			modif = 1;
		}else{go = false;}
		
		if(Input.GetKeyDown("d")){
			if(lastE){set1 = !set1;}
			lastQ = false;
			lastE = true;
		}else if(Input.GetKeyDown("a")){
			if(lastQ){set1 = !set1;}
			lastQ = true;
			lastE = false;
		}
	}
	
	public void FixedUpdate(){
		if(go){
			if(set1){ ActButtonMethod(defParts, modif); }
			else{ ActButtonMethod(defParts2, modif); }
		}
	}
	
	public void ActButtonMethod(Rigidbody[] parts, object modif){
		foreach(Rigidbody part in parts){
			// This applies torque in the default force mode rather than as an impulse.
			part.AddTorque(((Vector3.forward * impulsiveStrength) * System.Convert.ToSingle(modif)));
		}
	}
	
}
