using UnityEngine;

public class cc : MonoBehaviour {
public float startingPosY;
public int maxDistanceDown=10;
public int speedDown=2;

	// Use this for initialization
	void Start () {
		startingPosY=transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.down*Time.deltaTime*speedDown);
		
		var dist=startingPosY-transform.position.y;
		
		if (dist>=maxDistanceDown){
			Destroy(gameObject);
		}
	}
}
