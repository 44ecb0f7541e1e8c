using UnityEngine;

public class mute : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("m")){
			(GetComponent("AudioSource") as AudioSource).mute=!(GetComponent("AudioSource") as AudioSource).mute;
		}		
	}
}
