/*
 * Holding LB or RB turns defParts about z with an impulse every physics step, and LB wins if both
 * are held. modif is passed boxed as object and unboxed to int, so at -180 LB gives +180.
 */
using UnityEngine;

public class torquePC1a : MonoBehaviour {
	
public Rigidbody[] defParts;
bool buttonMethod=true;
bool go;
int modif=1;
public int impulsiveStrength=-180;
	
	// Update is called once per frame
	void Update () {
	InputButtonMethod();
	}
	
	
	void InputButtonMethod(){
			if (Input.GetButton("LB")){
				go=true;
				modif=-1;
			}
			else if (Input.GetButton("RB")){
				go=true;
				modif=1;
			}
			else go=false;
			
			

		}
		
		void FixedUpdate(){
			if (go){
			ActButtonMethod(defParts,modif);
			}
		}
		
		void ActButtonMethod(Rigidbody[] parts,object modif){
			for (int i=0;i<parts.Length;i++){
				parts[i].AddTorque(Vector3.forward*impulsiveStrength*(int)modif,ForceMode.Impulse);
			}
		}	
	
}
