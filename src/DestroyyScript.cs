/*
 * Destroys its own game object as soon as any trigger collider enters it.
 */
using UnityEngine;

[System.Serializable]
public class DestroyyScript : MonoBehaviour {

public void OnTriggerEnter ()
{
Destroy(this.gameObject);
}
}
