/*
 * Switches gravity off on child rigidbodies while any direct child with ContactAgain is touching,
 * and back on once none is. Update compares the contact result with isGravityOn, so SetGravity
 * runs only when the state changes.
 */
using UnityEngine;

[System.Serializable]
public class NoGravityUponContact : MonoBehaviour
{
    /// <summary>
    /// This starts false, so the first frame without contact switches gravity on.
    /// </summary>
    private bool isGravityOn;               //switch based on colliding or not with the ground

    public void  Update ()
    {
        var cA = CheckForContact();

        if (cA && isGravityOn)
        {
            isGravityOn = false;
            SetGravity(isGravityOn);
        }
        else if(!cA && !isGravityOn)
        {
            isGravityOn = true;
            SetGravity(isGravityOn);
        }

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

    public void SetGravity (bool booleanSetting)
    {
            foreach (Transform danePartic in transform)
        {
            // Children without a rigidbody are skipped.
            if (danePartic.rigidbody)
            {
                danePartic.rigidbody.useGravity = booleanSetting;
            }
        }

    }
}
