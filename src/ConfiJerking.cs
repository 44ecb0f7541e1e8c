/*
 * Each frame measures the distance and direction from this object to the mouse's world point, and
 * writes the inspector-set placer vector into the ConfigurableJoint's target position. Start must
 * run first so that the joint and the reference transform are cached.
 */
using UnityEngine;

[System.Serializable]
public class ConfiJerking : MonoBehaviour {
	private ConfigurableJoint cj;
	public Vector3 placer = Vector3.zero;
	public Transform wzgledemTrans;
	private Vector3 movingDirection;
	public float movingDistance;
	// Use this for initialization
	public void Start () {
		wzgledemTrans = transform;
		cj = (ConfigurableJoint) GetComponent(typeof(ConfigurableJoint));
	}
	
	// Update is called once per frame
	public void Update () {
		GetDirection();
		Placer();
	}
	
	public void Placer(){
		cj.targetPosition = placer;
		
	}
	public void GetDirection(){
		Vector3 mousePosition = Input.mousePosition;
		Vector3 targetPosition = Camera.main.ScreenToWorldPoint(mousePosition);
		Vector3 transPosition = wzgledemTrans.position;
		// Giving the reference point the camera's z removes the depth difference from the vector
		// to the unprojected mouse point.
		transPosition.z = Camera.main.transform.position.z;
		movingDistance = (targetPosition-transPosition).magnitude;
		
		movingDirection = (targetPosition-transPosition).normalized;
		transPosition.z = 0;
		Debug.DrawRay(transPosition, movingDirection, Color.yellow);
		
	}
}
