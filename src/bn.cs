using UnityEngine;

[System.Serializable]
public class bn : MonoBehaviour
{
    public Rigidbody movingPart;          //game object to move with arrows
    private bool enableSteering = false;  //steering control
    public Vector3 movingDirection;       //direction in which to move
    private Vector3 camFront;             //camera direction
    private Vector3 camRight;             //camera right direction
    public float movingStrength = 1f;     //strength to move with
    public bool moveToo = true;           //it's allowed to move too ;)
    public bool rollToo = true;           //it's allowed to roll too ;)
    public int jumpStrength = 10;         //jump strength

    public Rigidbody[] defParts;          //rigidbodies to feed torque with

    public bool go = false;               //rolling on ground control
    public Vector3 rollRight;             //roll right direction vector
    public Vector3 rollFront;             //roll front direction vector
    public int impulsiveStrength = -180;  //strenght to roll with

    public void  Update ()
    {
        enableSteering = CheckForContact();

        if (enableSteering)
        {
            SimpleSteering();

            if (Input.GetKeyUp(KeyCode.Space))
            movingPart.rigidbody.AddForce (Vector3.up * jumpStrength,ForceMode.Impulse);
        }

        InputButtonMethod();
    }

    public bool CheckForContact ()
    {
     	  foreach (Transform danePartic in transform)
         {
             var danko = (ContactAgain)danePartic.GetComponent (typeof(ContactAgain));
                if (danko && danko.touching) return true;
         }
 
    	  return false;
    
    }

    public void SimpleSteering ()
    {
     	  var hor = Input.GetAxis("Horizontal");
        var ver = Input.GetAxis("Vertical");
 
        camFront = Camera.main.transform.forward;
        camFront.y = 0;
 
        camRight = Camera.main.transform.right;
        
        camRight.Normalize();
        camFront.Normalize();
        
        rollRight = camFront * Input.GetAxis("Horizontal");
        rollFront = camRight * Input.GetAxis("Vertical");
        
        camFront = camFront * ver;
        camRight = camRight * hor;
    	

    }

    public void  FixedUpdate ()
    {
        if (enableSteering)
       	{
        	//----------------MOVING
        	if (moveToo)
            	{
                movingPart.rigidbody.AddForce (movingStrength * camFront);
                movingPart.rigidbody.AddForce (movingStrength * camRight);
            	}
      		//-----------------MOVING END

      		//ROLLING
            if (rollToo)
                ActButtonMethod (defParts);
    		//ROLLING EN
           	}
    }

    public void InputButtonMethod ()
    {
     	  if (Input.GetKey(KeyCode.A))
              go = true;
         else if (Input.GetKey(KeyCode.D))
              go = true;
         else if (Input.GetKey(KeyCode.W))
              go = true;
         else if (Input.GetKey(KeyCode.S))
              go = true;
         else
              go = false;
    }

    public void ActButtonMethod (Rigidbody[] parts)
    {
	     foreach (Rigidbody part in parts)
       	{	
            part.AddTorque (rollRight * impulsiveStrength);
            part.AddTorque (-rollFront * impulsiveStrength);    
     	}
    }
}
