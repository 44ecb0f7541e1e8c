/*
 * Moves this object after the watched Transform, and at random intervals of one to three seconds
 * it randomly changes Time.timeScale. Movement runs at speed units per second in the XY plane and
 * stops within minimalDistanceToMove.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_chaosCinematics : MonoBehaviour
{
    public Transform watched;
	
    public float minimalTime;
	
	public float maxTime;
	
    public bool disturbances;
	
    public int speed;
	
    public float minimalDistanceToMove;
	
    private float nextTrigger;
	
	public bb_chaosCinematics()
    {
		this.minimalTime = 0.3f;
        this.maxTime = 0.6f;
		this.speed = 10;
        this.minimalDistanceToMove = 3f;
    }

    public virtual void Update()
    {
        this.CameraFollow();
		if (this.TimerDisturbances())
			this.DisturbTime();
    }

	public virtual void DisturbTime()
	{
		float propability = UnityEngine.Random.value;
		// Half the time the scale drops to a random value between minimalTime and maxTime;
		// otherwise it returns to 1.
		if(propability < 0.5f) 
		    Time.timeScale = UnityEngine.Random.Range(this.minimalTime, this.maxTime);
		else
		    Time.timeScale = 1;
		
		print(Time.timeScale);
		
    }
	
    public virtual void CameraFollow()
    {
        Vector3 watchedPosition;
        Vector3 reposition = this.transform.position;
        // Nothing moves while watched is unassigned or destroyed.
        if (watched)
        {
            watchedPosition = watched.position;
            if (this.disturbances)
            reposition = this.transform.position;
            watchedPosition.z = reposition.z;
            Vector3 sideOrHigher = (watchedPosition - reposition).normalized;
            float distanceTarget = ((watchedPosition - reposition).magnitude);
            // Within the minimum distance, 3 units by default, no movement happens that frame.
            if (distanceTarget < minimalDistanceToMove)
               return;
            this.transform.Translate(((sideOrHigher * this.speed) * Time.deltaTime), Space.World);
        }
    }
	
	public virtual void Disturbances()
	{
		Vector3 finalDestination = new Vector3(0, 0, 0);
		object last = null;
		object choosen = null;
		int functionChoosenSerialized = UnityEngine.Random.Range(1, 6);
	}
	
	public virtual bool TimerDisturbances()
	{
		// nextTrigger starts at 0. Time.time follows the time scale, so slowed phases stretch the
		// 1 to 3 second gap in real time.
		if ((Time.time > this.nextTrigger)) {
		   this.nextTrigger = (Time.time + UnityEngine.Random.Range(1f, 3f));
		   return true;
		} else
			return false;
	}
	
	public virtual void Main()
	{
	}
}
