using UnityEngine;

public class rot : MonoBehaviour {
	public int speed = 5;
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
