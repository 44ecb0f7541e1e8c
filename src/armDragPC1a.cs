/*
 * While L is held, the left stick drags movingPart. If fix is set, counterPart is pushed the
 * opposite way, with both forces scaled by how far the two parts are from being maxx apart.
 * Pressing r swaps movingPart with alternativeMovingPart.
 */
using UnityEngine;

public class armDragPC1a : MonoBehaviour {
public bool fix=true;	
	bool togglee;
public float maxx=2.3f;
public float specialMultiplayer=1;
	
public Rigidbody movingPart;
public Rigidbody alternativeMovingPart;
public Rigidbody counterPart;
public Transform wzgledemTrans;
Vector3 movingDirection;

public int movingStrength=100;

	// Update is called once per frame
	void Update () {
	
		if (togglee){
			GetDirection();
			CheckerIfNotTooFar();
		}
	
		if (Input.GetButtonDown("L")){
			togglee=true;
		}
	
	
	if (Input.GetButtonUp("L")){
		togglee=false;
	}
	
	
	if (Input.GetKeyDown("r")){
		var a=alternativeMovingPart;
		alternativeMovingPart=movingPart;
		movingPart=a;
	}
	}
	
	
	void CheckerIfNotTooFar(){
		
		var distance=(movingPart.transform.position-counterPart.transform.position).magnitude;
		
		// At a distance of 1.3 with maxx 2.3, the factor is 1. Beyond 2.3 it turns negative and
		// the force reverses.
		specialMultiplayer=maxx-distance;
	}

void FixedUpdate(){
	if (togglee) SlightDrag();
}


void GetDirection(){
	    float n=Input.GetAxis("LAnalX");
	    float m=Input.GetAxis("LAnalY");
		movingDirection=new Vector3(n,m,0);
		// Stick values are doubled, so a full tilt gives 2.
		movingDirection=Vector3.Scale(movingDirection,new Vector3(2f,2f,2f));
}


void SlightDrag(){
		movingPart.rigidbody.AddForce(movingStrength*movingDirection*specialMultiplayer);
		
		if (fix){
		counterPart.rigidbody.AddForce(movingStrength*-movingDirection*specialMultiplayer);
        }
}
}
