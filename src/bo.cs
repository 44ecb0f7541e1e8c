/*
 * Rolls rigidbodies while any of W, A, S or D is held. The direction and size of the torque come
 * from the Vertical and Horizontal axes, read at physics time.
 */
using UnityEngine;

[System.Serializable]
public class bo : MonoBehaviour
{
    public Rigidbody[] defParts;          //rigidbodies to feed torque with
    private bool go = false;              //rolling on ground control
    public int impulsiveStrength = -180;  //strenght to roll with

    public void  Update ()
    {
        InputButtonMethod();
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

    public void  FixedUpdate ()
    {
        if(go)
        	ActButtonMethod(defParts);
    }
  
    public void ActButtonMethod (Rigidbody[] parts)
    {
        // Vertical turns the parts about x and horizontal about z; for example vertical 1 and
        // horizontal 0 with strength -180 give (180, 0, 0).
        foreach (Rigidbody part in parts)
            part.AddTorque (new Vector3 (-1*Input.GetAxis("Vertical"), 0, 1*Input.GetAxis("Horizontal")) * impulsiveStrength);
    }
}
