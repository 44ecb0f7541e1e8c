/*
 * Caches the HingeJoint on its object at Start and offers Timer, which returns true once per
 * timerDelay seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class stabilizer : MonoBehaviour
{
    public UnityEngine.HingeJoint hingeJointt;
    public float seeJointAngle;
    public float timerDelay;
    public float nextDelay;
    public virtual void Start()
    {
        this.hingeJointt = (UnityEngine.HingeJoint) this.GetComponent(typeof(UnityEngine.HingeJoint));
    }

    public virtual void Main()
    {
    }

    public virtual void Update()
    {
    }

    public virtual bool Timer()
    {
        // nextDelay moves one step for each true result, so after a pause the timer fires on
        // several calls in a row: at time 3.5 with nextDelay 0 it returns true four times,
        // stopping at nextDelay 4.
        if (UnityEngine.Time.time >= this.nextDelay)
        {
            this.nextDelay += this.timerDelay;
            return true;
        }
        else
        {
            return false;
        }
    }

    public stabilizer()
    {
        this.timerDelay = 1f;
    }
}
