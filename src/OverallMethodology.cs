using System;
using UnityEngine;

//;just a leftover, but the code was just shy
[Serializable]
public class OverallMethodology : MonoBehaviour
{
    //; have to limit the 93295389523985 for resons. Layer magnitude
    //; couldn't exceed 65.000 something, by reducing from shifting 3 bytes to
    //; 1 it's enough
    private int myPlayerMask = 1048576;
    
    public Transform rigidbodyDragger;
    
    //; by playing back this object pieces, a one level steering
    //; becomes available obverall methodology is a bit more than that
    //; but in theory that's the very core
    public UnityScript.Lang.Array rigidbodyDraggers = new UnityScript.Lang.Array();
    
    //;also housekeeping alegorically with startup draggers. This bool
    //; decides if Update should let in draggers inputs
    private bool enableSteering;
    
    public virtual void Update()
    {
        //;if time's up, move on with updating the state
        if (TmerSequenceEnd())
        {
            if (enableSteering)
            {
                enableSteering = false;
            }
            else
            {
                SaveSnapshot();
                enableSteering = true;
            }
        }
        
        if (enableSteering == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),
                                    out hit, 
                                    100,
                                    myPlayerMask))
                {
                    var dragger = Instantiate(rigidbodyDragger, hit.point, Quaternion.identity) as Transform;
                    rigidbodyDraggers.Add(dragger);
                }
                UnfreezeEverything();
            }
            else if (Input.GetMouseButtonUp(0))
            {
            }
        }
    }
    
    public virtual void SaveSnapshot()
    {
    }
    
    public virtual void LoadSnapshot()
    {
    }
    
    public virtual bool TmerSequenceEnd()
    {
        return true;
    }
    
    public virtual void TimerTurn()
    {
    }
    
    public virtual void UnfreezeEverything()
    {
    }
    
    //;I don't know how much sense does this thing have
    public virtual void RigidbodyDraggerDestroy(object x)
    {
        Destroy(rigidbodyDraggers[(int)x] as UnityEngine.Object);
        rigidbodyDraggers.RemoveAt((int)x);
    }
}
