/*
 * Pulls body rigidbodies toward the mouse. On a left click, each rigidbody in focus gets an
 * impulse along the mouse direction, and the wzgledemTrans body gets an opposite impulse.
 * FixedUpdate then applies a steady pair of forces until the button is released. Start copies the
 * przedramiona bodies into the front of focus, so focus must be at least as long as przedramiona.
 */
using UnityEngine;

[System.Serializable]
public class Jerk : MonoBehaviour {
	
	public int jerkStrength = 60; //implus
	public int strengthContinous = 50; //stale sily
	
	public Rigidbody[] focus;
	private bool continous = false;
	public Transform wzgledemTrans;
	
	private Vector3 movingDirection;
	public float turnOffDelay = 1;
	private float endTime;
	private bool resetTimer;
	private bool stop = true;

	private bool count;
	
	public Rigidbody[] podudzia;
	public float kolanaDist = 3.0f;
	public float kostkiDist = 3.0f;
	public Rigidbody[] przedramiona;
	public float nadgarstkiDist = 3.0f;
	public float lokcieDist = 3.0f;
	
	// Use this for initialization
	public void Start () {
		for(int i = 0; i < przedramiona.Length; i++){
			focus[i] = przedramiona[i];
		}
	}
	
	// Update is called once per frame
	public void Update () {
		GetDirection();
		Timer();

		if(Input.GetMouseButtonDown(0)){
			foreach(Rigidbody rb in focus){
				rb.AddForce(movingDirection*jerkStrength, ForceMode.Impulse);
				// The counter impulse sits inside the loop, so the holding body gets one opposite
				// impulse per focused body: two bodies at strength 60 give it 120 in total.
				wzgledemTrans.rigidbody.AddForce(-movingDirection*jerkStrength, ForceMode.Impulse); //trzymanie
			}
			continous = true;
		}
		if(Input.GetMouseButtonUp(0)){
			continous = false;
		}
	}
	public void FixedUpdate (){
		if(continous){
			foreach(Rigidbody rb in focus){
				rb.AddForce(movingDirection*strengthContinous);
			}
			wzgledemTrans.rigidbody.AddForce(-movingDirection*strengthContinous);
		}
	}
	
	public void GetDirection(){
		Vector3 mousePosition = Input.mousePosition;
		Vector3 targetPosition = Camera.main.ScreenToWorldPoint(mousePosition);
		Vector3 transPosition = wzgledemTrans.position;
		transPosition.z = Camera.main.transform.position.z;
		
		movingDirection = (targetPosition-transPosition).normalized;
		transPosition.z = 0;
		Debug.DrawRay(transPosition, movingDirection, Color.yellow);
		
	}
	
	public void Timer (){
		if(resetTimer){
			count = true;
			stop = false;
			endTime = Time.time + turnOffDelay;
			resetTimer = false;
		}
		if(count){
			if(Time.time >= endTime){
				stop = true;
				count = false;
			}
		}
	}
}
