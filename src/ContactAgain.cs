using UnityEngine;

[System.Serializable]
public class ContactAgain : ImpactScript
{
    public bool touching;           //am I touching something?
    private bool impactHits = true; //impacts on/off
    private int impactStrength = 25;   //impact force

    public void  OnCollisionEnter (Collision other)
    {
        if (!other.transform.root.name.Contains("Ragdoll"))
        touching = true;    //should jump if possible
        else if (impactHits && other.transform.root != transform.root)  //did not touch the ground
    	{   //calculating the direction of the force vector
            Vector3 dir = (other.transform.position - transform.position).normalized;

            //didn't touch the ground, so pushing if other part is not of the same model
            other.rigidbody.AddForce(dir * impactStrength,ForceMode.Impulse);
    	}
    }
    
    public void OnCollisionExit (Collision collision)
    {
        touching = false;
    }
}
