/*
 * Spins the parts while q or e is held. Update records the direction, with q winning if both are
 * held, and FixedUpdate applies an impulse torque about wokolczego to each of defParts.
 */
using UnityEngine;

public class Torque3d1 : MonoBehaviour {
	
public Rigidbody[] defParts;
bool go;
int modif=1;
public int impulsiveStrength=-180;
public Vector3 wokolczego=new Vector3(0.0f,1.0f,0.0f);
	
	// Update is called once per frame
	void Update () {
	
	InputButtonMethod();
	}
	
	
	void InputButtonMethod(){
			if (Input.GetKey("q")){
				go=true;
				modif=-1;
			}
			else if (Input.GetKey("e")){
				go=true;
				modif=1;
			}
			else go=false;
			
			

		}
		
		void FixedUpdate(){
			if (go){
			ActButtonMethod(defParts);
			}
		}
		
		void ActButtonMethod(Rigidbody[] parts){
			for (int i=0;i<parts.Length;i++){
				parts[i].AddTorque(wokolczego*impulsiveStrength*modif,ForceMode.Impulse);
			}
		}
	
}
