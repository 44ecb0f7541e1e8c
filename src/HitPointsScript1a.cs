/*
 * Tracks remaining health and draws it as the hp bar's x scale. On reaching zero it tears down the
 * listed scripts and the named gun script, lets the gun drop, and removes the bar and this
 * component.
 */
using UnityEngine;

public class HitPointsScript1a : MonoBehaviour {
	System.Object startingXpos;
public bool enemy_inverseLocalPositionMovement;
public MonoBehaviour[] scriptsToDestroy;
public Transform gunWithScriptToDestroy;
public string gunScriptName;
int currentDamage=9;

public bool onDeadDropSomething=false;
public Transform onDeadDrop;

public bool onDeadRestartGame=false;
float onDeadRestartTimeOut=5.0f;

public Transform hp;

	// Use this for initialization
	void  Start () {
		startingXpos=hp.localPosition.x;
	}
	
	public void AddDamage(float valueDamage){
			 
		// The cast truncates toward zero, so 9 minus 0.9 is 8.1 and is stored as 8.
		currentDamage=(int)(currentDamage-valueDamage);
	
			Vector3 scale=hp.localScale;
			scale.x=currentDamage;
			hp.localScale=scale;
		
			// Damage past zero would give a negative, mirrored bar, so x is held at 0.
			if (hp.localScale.x<0){
				scale=hp.localScale;
				scale.x=0;
				hp.localScale=scale;
			}
		
		   if (currentDamage<=0){

				foreach (MonoBehaviour script in scriptsToDestroy){
				
					Destroy(script);
			}
			
					Destroy(gunWithScriptToDestroy.GetComponent(gunScriptName));


			// When the gun hangs on a FixedJoint, removing the joint drops it. Otherwise an
			// interpolated Rigidbody is added and the gun is unparented.
			if (gunWithScriptToDestroy.GetComponent(typeof(FixedJoint))){
				Destroy(gunWithScriptToDestroy.GetComponent(typeof(FixedJoint)));
			}
			
			else{
			var newRB=(Rigidbody)gunWithScriptToDestroy.gameObject.AddComponent(typeof(Rigidbody));
			newRB.interpolation=RigidbodyInterpolation.Interpolate;
			gunWithScriptToDestroy.parent=null;
			}
				
			Destroy(hp.gameObject);
			Destroy(this);
		}
	}
}
