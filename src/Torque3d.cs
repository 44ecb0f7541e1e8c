/*
 * Rolls a set of rigidbodies with torque while A or D is held. Update reads the keys into go and
 * modif, and FixedUpdate applies torque on each physics step.
 */
using UnityEngine;

[System.Serializable]
public class Torque3d : MonoBehaviour
{
    public Rigidbody[] defParts;            //rigidbodies to feed torque with
    private bool go = false;                //rolling control
    private int modif = 1;                  //rolling modyfier

    public int impulsiveStrength = -180;    //rolling strength

    public void  Update ()
    {

        InputButtonMethod();

    }

    public void InputButtonMethod ()
    {
        // A wins when both keys are held.
        if (Input.GetKey(KeyCode.A))
            {
                go = true;
                modif = -1;
            }
         else if (Input.GetKey(KeyCode.D))
         {
                go = true;
                modif = 1;
         }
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
        // With the default strength of -180 and D held (modif 1), each part gets a torque of (0,
        // -90, -180) on each physics step.
        foreach (Rigidbody part in parts)
            part.AddTorque (new Vector3(0, 0.5f, 1) * impulsiveStrength * modif);
    }
}
