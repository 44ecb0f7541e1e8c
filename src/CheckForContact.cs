/*
 * Tracks whether this object's rigidbody is touching anything and spawns an inkSparks instance at
 * the contact point when a collision begins or ends. Cube2d reads the touching flag each frame to
 * decide whether steering is allowed.
 */
using UnityEngine;
public class CheckForContact : MonoBehaviour
{
  public Transform inkSparks;
  public bool touching;
  public virtual void OnCollisionEnter(Collision collision)
  {
    touching = true;
    var sparks = (Transform) Instantiate(inkSparks,collision.contacts[0].point,Quaternion.identity);
    // Calls Creation by name on the spawned object's inkSparks component, resolved at run time.
    UnityScript.Lang.UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
  }
  public virtual void OnCollisionExit(Collision collision)
  {
    touching = false;
    // An exit collision can carry no contact points, so contacts[0] is read here only when one
    // exists.
    if (collision.contacts.Length > 0)
      {
      var sparks = (Transform) Instantiate(inkSparks,collision.contacts[0].point,Quaternion.identity);
      UnityScript.Lang.UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
    }
  }
  public virtual void OnCollisionStay(Collision collision)
  {
    // Sets the flag back when contact persists. For example, if one collider exits while another
    // still touches, the exit clears the flag and the next Stay sets it again.
    if (!touching)
      touching = true;
  }
  public virtual void Main()
  {
  }
}
