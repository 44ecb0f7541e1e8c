/*
 * Drives a set of hinge joints toward their limits while ButtonA is held, and lets them go limp
 * after it is released. Start caches one HingeJoint per body part, leaving null where there is
 * none, and sets spring 200 and damper 20. ZwinSie aims each spring at the max or min limit chosen
 * by maxminBoolean. Relax reverses those choices, waits delaySeconds, then turns the springs off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PostureControl : MonoBehaviour {

	public Transform[] bodyParts;
	public HingeJoint[] hjs;
	
	public bool[] maxminBoolean;
	
	private bool extendBeforeRelax = true;

	private int delaySeconds = 1;
	
	private bool randomizePosition = false;
	
	private int maxAng = 90;
	
	// Use this for initialization
	public void Start () {
		hjs = new HingeJoint[bodyParts.Length];
		Gethjs();
	}
	
	public void Gethjs(){
		for(int i = 0; i < bodyParts.Length; i++){
			if(bodyParts[i].GetComponent(typeof(HingeJoint))){
				// JointSpring is a struct, so each change is made on a copy and written back to
				// the joint.
				hjs[i] = (HingeJoint) bodyParts[i].GetComponent(typeof(HingeJoint));
			
				JointSpring js3 = hjs[i].spring;
				js3.spring = 200;
				hjs[i].spring = js3;
			
				JointSpring js = hjs[i].spring;
				js.damper = 20;
				hjs[i].spring = js;
			}
		}
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(Input.GetButtonDown("ButtonA") && randomizePosition){
			RandomizeBooleans();
		}	
		
		if(Input.GetButton("ButtonA")){
			ZwinSie(false);
		}
		if(Input.GetButtonUp("ButtonA")){
			StartCoroutine(Relax());
		}
	}

	public IEnumerator Relax(){
		if(extendBeforeRelax){
			ZwinSie(true);
			yield return new WaitForSeconds(delaySeconds);	
			for(int i = 0; i < hjs.Length; i++){
				if(hjs[i]) hjs[i].useSpring = false;
			}
		}
	}
	
	public void RandomizeBooleans(){
		for(int i = 0; i < maxminBoolean.Length; i++){
			bool b = false;
			float value = Random.value;
			if(value > .5f){
				b = true;
			}
			maxminBoolean[i] = b;
		}
	}

	public void ZwinSie(bool modif){
		for(int i = 0; i < hjs.Length; i++){
			if(!hjs[i]) continue;
			hjs[i].useSpring = true;
			
			
			bool b = false;
			if(maxminBoolean[i]) b = true;
			
			// With modif true, each joint goes to the opposite limit: a false flag normally
			// targets limits.max but targets limits.min here. maxminBoolean must be at least as
			// long as hjs.
			if(modif){ b = !b; } //bool modif
			
			object a = null;
			if(b == false){
				a = hjs[i].limits.max;
			}else if(b){
				a = hjs[i].limits.min;
			}
			
			JointSpring js = hjs[i].spring;
			js.targetPosition = (float)(a);
			hjs[i].spring = js;
		}
		
	}
	
	
	
	
	public void Roll(float scale){
		for(int i = 0; i < hjs.Length; i++){
			// Spring targets are scale times maxAng, negated for indices 3 and 5: a scale of 0.5
			// gives -45 for those joints and 45 for the rest.
			if(i == 3 || i == 5){ //do przodu sa Ujemne
				float a = -scale*maxAng;
		
				JointSpring js = hjs[i].spring;
				js.targetPosition = a;
				hjs[i].spring = js;
			}else{ //odwrotnie
				float a = scale*maxAng;
		
				JointSpring js = hjs[i].spring;
				js.targetPosition = a;
		
				hjs[i].spring = js;
			}	
		}
	}
}
