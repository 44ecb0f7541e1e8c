/*
 * Toggles hinge springs with the q key. Start gives each part's HingeJoint the set spring and
 * damper, aims it at the joint's upper limit and leaves the spring off. Pressing q turns the
 * springs on until q is released.
 */
using UnityEngine;

[System.Serializable]
public class torquePCfix : MonoBehaviour {
	
	public Rigidbody[] parts;
	
	public int springValue = 200;
	public int damperValue = 20;
	
	public void Start () {
		foreach(Rigidbody rb in parts){
			// Parts without a HingeJoint are skipped here and in Update.
			HingeJoint hj = (HingeJoint) rb.GetComponent(typeof(HingeJoint));
			
			if(hj){
				hj.useSpring = false;
				JointSpring js = hj.spring;
				js.spring = springValue;
				hj.spring = js;
				
				js = hj.spring;
				js.damper = damperValue;
				hj.spring = js;
				
				float a = hj.limits.max;
				js = hj.spring;
				js.targetPosition = a;
				hj.spring = js;
			}
		}
	}

	public void Update () {
		if(Input.GetKeyDown("q")){
			foreach(Rigidbody rb in parts){
				HingeJoint hj = (HingeJoint) rb.GetComponent(typeof(HingeJoint));
				if(hj) hj.useSpring = true;
			}
		}else if(Input.GetKeyUp("q")){
			foreach(Rigidbody rb in parts){
				HingeJoint hj = (HingeJoint) rb.GetComponent(typeof(HingeJoint));
				if(hj) hj.useSpring = false;
			}
		}	
	}
}
