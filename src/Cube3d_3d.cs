/*
 * Pushes a rigidbody along the arrow axes and lets Space make it jump, only while a direct child
 * with ContactAgain is touching something. Update samples contact and input, and FixedUpdate turns
 * the stored direction into force.
 */
using UnityEngine;

[System.Serializable]
public class Cube3d_3d : MonoBehaviour
{
    public Rigidbody movingPart;            //game object to move with arrows
    private bool enableSteering = false;    //moving control
    private Vector3 movingDirection;        //direction in which to move
    public float movingStrength = 1f;       //strength to move with
    public int jumpStrength = 10;           //jump strength


    public void  Update ()
    {
        // This is recomputed each frame, so force is applied only while a contact is current.
        enableSteering = CheckForContact();
        if (enableSteering)
        {
            SimpleSteering();

            // This triggers on release rather than press, adding one upward impulse.
            if (Input.GetKeyUp(KeyCode.Space))
            movingPart.rigidbody.AddForce (Vector3.up * jumpStrength,ForceMode.Impulse);
        }

    }





    public bool CheckForContact ()
    {
    // Only direct children are visited; a ContactAgain nested deeper is ignored.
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

        // The vertical axis maps to world y, not z; for example hor -1 and ver 0 give (-1, 0, 0),
        // a push to the left.
        movingDirection = new Vector3(hor,ver,0);

    }

    public void  FixedUpdate ()
    {
        if (enableSteering)
            movingPart.rigidbody.AddForce (movingStrength * movingDirection);
    }
}
