using UnityEngine;

[System.Serializable]
public class ai_movement3d : MonoBehaviour
{
    private bool rollGo = false;                //rolling control
    private int rollModifier = 1;               //roll modyfier
    public int closestDistance = 7;             //minimal distance to approach the player
    public int furthestDistance = 17;           //maximal distance to approach the player
    public int rollStrength = -180;             //roll strength
    public Rigidbody[] defParts;                //rigidbodies to feed torque with
    public Rigidbody movingPart;                //game object to move with arrows
    private bool inContact = false;             //on the ground check
    private bool enableCube2d = false;          //moving control
    private bool willToMove = false;            //willing to move
    public float movingStrength = 1f;           //strength to move with
    private Vector3 movingDirection;            //direction in which to move
    public Transform playerCore;                //it should get player's core transform
    public int minimalDistanceToMove = 15;      //minimal distance from the player
    public int jumpStrength = 10;               //jump strength
    public float triggerDelay = 1f;             //how long it has to wait to get ready for another action
    private float nextTrigger;

    public void  Start ()
    {
        minimalDistanceToMove = Random.Range (closestDistance, furthestDistance);
    }

    public void  Update ()
    {
        inContact = CheckForContact();

        if (inContact)
        {
            rollGo = true;          //ROLLING ON
            willToMove = true;      //just wants to go to the player
            if(Trigger())           //some actions sometimes happens
            {
                var willPart = Random.Range (0f,3f);

                if(willPart<1)
                	Jump();                                         //some of the time the ai should jump
                if(willPart>1.3f && willPart < 1.7f)                //sometimes ai rethinks its decision of distance from the player
                	minimalDistanceToMove = Random.Range (closestDistance, furthestDistance);   //random distance from the player
            }
        }


        movingDirection = playerCore.position - movingPart.position;          //from movingPart position to opponent's core
        var distance = Mathf.Abs (movingPart.position.x - playerCore.position.x);   //real distance from the player to determine if ai wants to go even further
        movingDirection.Normalize();
        movingDirection.z = 0;                      //no interest in z distance
        movingDirection.y = 0;                      //same as above
        if(distance < minimalDistanceToMove)        //tortured yet?
            movingDirection = -movingDirection;     //retreat damn!


        if(movingDirection.x < 0)                                   //determine roll direction
            rollModifier = -1;
        else
            rollModifier = + 1;

    }

    public void  FixedUpdate ()
    {
        if(rollGo)          //should ai spin
        {
        foreach (Rigidbody part in defParts)
            part.AddTorque (Vector3.forward * rollStrength * rollModifier);   //spin on
        }

        if (inContact && willToMove)        //on the ground and ai feels like moving
            movingPart.rigidbody.AddForce (movingStrength * movingDirection);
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

    public void Jump ()
    {
        if (inContact)
            movingPart.rigidbody.AddForce (Vector3.up * jumpStrength,ForceMode.Impulse);
    }

    public bool Trigger ()
    {

            if (Time.time >= nextTrigger)
            {

                nextTrigger = Time.time + triggerDelay;

                return true;
            }


        return false;

    }
}
