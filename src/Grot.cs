/*
 * Welds to what the father's Shaft last hit: once this trigger is occupied while that Shaft
 * reports contact, it adds a FixedJoint, then removes the Shaft and itself, so this happens once.
 */
using UnityEngine;

public class Grot : MonoBehaviour {

	//Father of fixedJoint
	public Transform father;
	
	public bool touching;
	public bool secondTouching;
	
	Shaft shaft;
	
	void Start () {
		shaft = father.GetComponent("Shaft") as Shaft;
	}
	
	void OnTriggerEnter(){
		touching = true;
	}
	
	void OnTriggerStay(){
		if(shaft.touching){
			secondTouching = true;
			FixedJoint fj = gameObject.AddComponent(typeof(FixedJoint)) as FixedJoint;
			fj.connectedBody = shaft.wehit;
			Destroy(father.GetComponent("Shaft"));
			Destroy(this);
		}
	}
	
	void OnTriggerExit(){
		touching = false;
	}
}
