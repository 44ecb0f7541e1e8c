/*
 * Switches drag on every direct child rigidbody. Start and the J key apply dragValue and, when
 * noGravity is set, turn gravity off. The K key sets drag to zero and turns gravity back on only
 * if noGravity is set.
 */
using System;
using UnityEngine;

[Serializable]
public class TEST_DRAG : MonoBehaviour
{
    public int dragValue = 10;
    
    public bool noGravity = false;
    
    public virtual void Start()
    {
        // Each child must carry a rigidbody, because its drag is set without a check.
        foreach (var x in transform)
        {
            (x as Transform).rigidbody.drag = dragValue;
            if(noGravity)
            {
                (x as Transform).rigidbody.useGravity = false;
            }
        }
    }
    
    public virtual void Update()
    {
        // J is checked first, so pressing both keys in one frame only applies drag.
        if (Input.GetKeyDown("j"))
        {
            DragOn();
        }
        
        else if (Input.GetKeyDown("k"))
        {
            DragOff();
        }
    }
    
    public virtual void DragOn()
    {
        foreach (var x in transform)
        {
            (x as Transform).rigidbody.drag = dragValue;
            if(noGravity)
            {
                (x as Transform).rigidbody.useGravity = false;
            }
        }
    }
    
    public virtual void DragOff()
    {
        foreach (var x in transform)
        {
            (x as Transform).rigidbody.drag = 0;
            if(noGravity)
            {
                (x as Transform).rigidbody.useGravity = true;
            }
        }
    }
}
