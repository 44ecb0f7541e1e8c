using UnityEngine;

public class Reset : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	}
}
