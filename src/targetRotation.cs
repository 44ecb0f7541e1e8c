/*
 * Spins the object about the around axis at speed degrees per second, by default 250 about z.
 */
using UnityEngine;

[System.Serializable]
public class targetRotation : MonoBehaviour {
	public int speed = 250;
	public Vector3 around = new Vector3(0, 0, 1);

	public void Update () {
		transform.Rotate(around * speed * Time.deltaTime);
	}
}
