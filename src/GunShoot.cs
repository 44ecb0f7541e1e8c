/*
 * Fires when the button named by litButtonX is pressed. It can kick the gun's rigidbody with a
 * torque impulse, then spawns a bullet that flies along the gun's forward axis through its
 * JumpStart coroutine. It also spawns a smoke effect started through its Creation coroutine.
 */
using UnityEngine;

[System.Serializable]
public class GunShoot : MonoBehaviour {
	public bool impact = true;
	public bool secondPlayer = false;
	private string litButtonX = "ButtonX";
	
	public Transform bullet;
	
	public int bulletStrength = 10;
	
	private int impactShook = 25;
	public Transform holder;
	public Transform smokeFire;
	
	// Use this for initialization
	public void Start () {
		if(secondPlayer){
			// For the second player the button name becomes ButtonX2, which selects the second
			// input binding.
			litButtonX += "2";
		}
	}

	public void Update () {
		if( Input.GetButtonDown(litButtonX))
			Shoot();
	}
	
	public void Shoot(){
		if(impact){
			rigidbody.AddTorque(-Vector3.forward*impactShook, ForceMode.Impulse);
		}
		Transform d = (Transform)Instantiate(bullet, transform.position, transform.rotation);
		Bulletismo2ForBetterPartis dh = (Bulletismo2ForBetterPartis) d.GetComponent(typeof(Bulletismo2ForBetterPartis));
		dh.StartCoroutine(dh.JumpStart(transform.TransformDirection(Vector3.forward), holder));

		
		Transform d2 = (Transform)Instantiate(smokeFire, transform.position, transform.rotation);
		inkSparks d2h = (inkSparks) d2.GetComponent(typeof(inkSparks));
		d2h.StartCoroutine(d2h.Creation());
	}
}
