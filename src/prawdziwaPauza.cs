using UnityEngine;

public class prawdziwaPauza : MonoBehaviour {
public bool toggleOnOff=true;
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("c")){
			toggleOnOff=!toggleOnOff;
			if (toggleOnOff==true){
				Time.timeScale=1.0f;
				
			}else{
				Time.timeScale=0;
				
			}
		}
	}
}
