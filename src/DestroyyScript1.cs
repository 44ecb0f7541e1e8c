/*
 * When any trigger collider enters, it activates and detaches every child, spins each one about z
 * with a random impulse, and then destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class DestroyyScript1 : MonoBehaviour {

public void OnTriggerEnter ()
{
// The children are gathered into a separate list before the loop, because setting parent to null
// removes each one from transform's own children.
foreach (Transform tran in new Boo.Lang.List(transform))
{
tran.gameObject.active = true;
tran.parent = null;
// Integer Random.Range excludes its upper bound, so the impulse torque is 0 to 89 along z.
tran.GetComponent<Rigidbody>().AddTorque(Random.Range(0 , 90) * Vector3.forward , ForceMode.Impulse);
}

Destroy(this.gameObject);
}
}
