/*
 * Spins hinge-joint motors from the trigger axis. Start caches each body part's HingeJoint and
 * turns its motor on with force 1000 and free spin off. Each frame, Roll sets every motor's target
 * velocity to the axis value times maxAng.
 */
using UnityEngine;

[System.Serializable]
public class p : MonoBehaviour {

	public Transform[] bodyParts;
	public HingeJoint[] hjs;
	
	private int maxAng = 1000;

	public void Start () {
		hjs = new HingeJoint[bodyParts.Length];
		Gethjs();
	}
	public void Gethjs(){
		for(int i = 0; i < bodyParts.Length; i++){
			if(bodyParts[i].GetComponent(typeof(HingeJoint))){
				hjs[i] = (HingeJoint) bodyParts[i].GetComponent(typeof(HingeJoint));
			
				hjs[i].useMotor = true;
				int impulsiveStrength = 1000;
				JointMotor js2 = hjs[i].motor;
				js2.force = impulsiveStrength;
				hjs[i].motor = js2;
			
				bool freeSpinValue = false;
				JointMotor js = hjs[i].motor;
				js.freeSpin = freeSpinValue;
				hjs[i].motor = js;
			}
		}
	}

	public void Update () {
		float scale = Input.GetAxis("Triggers");
		Roll(scale);
	}

	public void Roll(float scale){
		for(int i = 0; i < hjs.Length; i++){
			if(!hjs[i]) continue;
			// Joints 3 and 5 get the negated velocity: a trigger value of 0.5 gives them -500 and
			// gives the rest 500.
			if(i == 3 || i == 5){ //do przodu sa Ujemne
				float a = -scale*maxAng;
		
				JointMotor js = hjs[i].motor;
				js.targetVelocity = a;
				hjs[i].motor = js;
			}else{ //odwrotnie
				float a = scale*maxAng;
		
				JointMotor js = hjs[i].motor;
				js.targetVelocity = a;
		
				hjs[i].motor = js;
			}	
		}
	}
}
