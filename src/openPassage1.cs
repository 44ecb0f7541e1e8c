/*
 * Each frame, writes victory to the text's TextMesh when both enemy hp objects are destroyed or
 * unset, or defeat when the player's hp object is, then removes this component.
 */
using UnityEngine;

public class openPassage1 : MonoBehaviour {
	public Transform text;
	public Transform hpEnemy;
	public Transform hpEnemy2;
	public Transform hpPlayer;
	
	// Update is called once per frame
	void Update () {
		if (WinCheck()){
			(text.GetComponent(typeof(TextMesh)) as TextMesh).text="victory";
			Destroy(this);
		}
		
		if (LoseCheck()){
			(text.GetComponent(typeof(TextMesh)) as TextMesh).text="defeat";
			Destroy(this);
		}
	}
	
	bool WinCheck(){
		if (hpEnemy || hpEnemy2){
			return false;
		}
		
		else return true;
	}
	
	bool LoseCheck(){
		if (!hpPlayer){
			return true;
		}
		
		else return false;
		
	}
}
