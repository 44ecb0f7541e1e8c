using UnityEngine;

public class melee1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
					
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
