using UnityEngine;

[System.Serializable]
public class armDrag3d : MonoBehaviour
{

    private bool togglee;                       //switch
    public float maxx=2.3f;                     //max distance
    public float specialMultiplayer = 1f;       //i don't know why, this is only strength multiplayer
    public Rigidbody movingPart;                //one of parts to influence
    public Rigidbody alternativeMovingPart;     //the other one
    public Rigidbody counterPart;               //counter rigidbody to not change the relative position of an object
    public Transform wzgledemTrans;             //relative part
    public Transform invisibleFrame;            //raycast target to determine the dragging direction
    private int invisibleFrameLayerMask = 1 << 22;  //the above but 3d
    private Vector3 movingDirection;            //direction
    public int movingStrength = 100;            //strenght multiplayer


    public void  Update ()
    {
      if(togglee)
      {
        GetDirection();
       	CheckerIfNotTooFar();

      }

        if(Input.GetMouseButtonDown(1))
            togglee=true;       //uruchom
        if(Input.GetMouseButtonUp(1))
            togglee=false;      //wylacz

        if(Input.GetKeyDown (KeyCode.R))                    //for testing only - you can change relative rigidbody with R
        {
            var q = alternativeMovingPart;
            alternativeMovingPart = movingPart;
            movingPart = q;
        }
    }


    public void CheckerIfNotTooFar ()
    {
     	var odles = (movingPart.transform.position-counterPart.transform.position).magnitude;

        specialMultiplayer = maxx-odles; //movingPart strength is relative to counterPart distance
    }


    public void  FixedUpdate ()
    {
      if(togglee)
        SlightDrag();

    }

    public void GetDirection ()
    {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition); //raycasting from camera to invisibleFrame layer
        	RaycastHit hit;

        		if (!Physics.Raycast(ray, out hit, Mathf.Infinity, invisibleFrameLayerMask))
            	return; //do not proceed if no hit

      	var thediff = wzgledemTrans.position;               //get relative position
        movingDirection = (hit.point-thediff).normalized; //get direction
        movingDirection = Vector3.Scale (movingDirection, new Vector3(2,2,2));  //multiply by two as test value
        thediff.z = 0; //synchro to the object depth

        Debug.DrawRay(thediff, movingDirection, Color.yellow); //draw line, editor only



    }

    public void SlightDrag ()
    {
        movingPart.rigidbody.AddForce (movingStrength*movingDirection*specialMultiplayer);
    	counterPart.rigidbody.AddForce (movingStrength*-movingDirection*specialMultiplayer);

    }
}
