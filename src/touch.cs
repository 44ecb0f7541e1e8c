using UnityEngine;

[System.Serializable]
public class touch : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		rigidbody.AddForce(Vector3.right*50, ForceMode.Impulse);
		Destroy(this);
	}
}
