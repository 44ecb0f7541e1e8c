/*
 * Fires a gun on ButtonX with a cooldown. Update calls Shoot, mirrors the shot to other peers by
 * RPC when networked, and starts DelayShot, which reopens timerSaysYes after delayShot seconds.
 * Shoot plays a random clip, kicks the gun's Rigidbody, spawns the bullet and starts its JumpStart
 * coroutine, then adds smoke, an optional flash and an optional ejected slug.
 */
using UnityEngine;
using System.Collections;

public class ShootGunPC1a : MonoBehaviour {
	bool impact=true;
	
	bool timerSaysYes=true;
	public float delayShot=1.0f;
	
	bool useSounds=true;
		public AudioClip[] shootSounds;
	
	public Transform bullet;
	public int bulletStrength=10;
	int impactShook=25;
	public Transform holder;
		public string bulletScriptName="Bulletismo";
		
		public Transform slug;
		public int slugEjectStrength=25;
		public bool useSlug=true;
		
		public bool overrideInkCreatingNeed=false;
		public bool useFlash=false;
		public Transform flashPrefab;
		public Transform smokeFire;

	// Update is called once per frame
		void Update () {
	if (Input.GetButtonDown("ButtonX") && timerSaysYes==true){
			
				Shoot();
				// Peers receive Network.player, so NetworkShoot fires only on the copy whose
				// networkView this player owns.
				if (Network.peerType!=NetworkPeerType.Disconnected) networkView.RPC("NetworkShoot",RPCMode.Others,Network.player);
			
				timerSaysYes=false;
				StartCoroutine(DelayShot());
			
			}
			
			if (useSounds==true){
					if (Time.timeScale<0.2f){
						// Lerp with t of 1 returns the target directly. Pitch therefore snaps to
						// 0.4 when the time scale is below 0.2, and to 0.8 otherwise.
						audio.pitch=Mathf.Lerp(audio.pitch,0.4f,1);
					}else{
						audio.pitch=Mathf.Lerp(audio.pitch,0.8f,1);
					}
			}
		}
		
		IEnumerator DelayShot(){
			
			yield return new WaitForSeconds(delayShot);
			
			timerSaysYes=true;
			
		}
	void Start () {
		// Without an AudioSource, the sound steps in Update and Shoot are skipped.
		if (!(GetComponent(typeof(AudioSource)) as AudioSource)){
		useSounds=false;
		}
	}
	
	public void Shoot(){
				if (useSounds==true){
				audio.clip=shootSounds[Random.Range(0,shootSounds.Length)];
				audio.Play();
				}
				
				if (impact==true){
				
				rigidbody.AddTorque(Vector3.forward*impactShook, ForceMode.Impulse);
				}
				
				var newShoot=(Transform)Object.Instantiate(bullet,transform.position,transform.rotation);
				
				
				var bulletScript=newShoot.GetComponent(bulletScriptName) as MonoBehaviour;
				// JumpStart is found by reflection on the component named bulletScriptName and is
				// given the gun's forward direction and holder. Only an IEnumerator result is
				// started as a coroutine.
				var jumpStart=bulletScript.GetType().GetMethod("JumpStart").Invoke(bulletScript,new object[]{transform.TransformDirection(Vector3.forward),holder}) as IEnumerator;
				if (jumpStart!=null) bulletScript.StartCoroutine(jumpStart);
				var flassh=(Transform)Object.Instantiate(smokeFire,transform.position,transform.rotation);
			
			if (overrideInkCreatingNeed==false){
			(flassh.GetComponent(typeof(inkSparks)) as inkSparks).StartCoroutine((flassh.GetComponent(typeof(inkSparks)) as inkSparks).Creation());	
			}
			if (useFlash){
				// The flash sits one unit back along z from the muzzle and is unrotated.
				var priBa=(Transform)Object.Instantiate(flashPrefab,transform.position-Vector3.forward,Quaternion.identity);
			  (priBa.GetComponent(typeof(inkSparks)) as inkSparks).StartCoroutine((priBa.GetComponent(typeof(inkSparks)) as inkSparks).Creation());
			}
			
			
			
			if (useSlug){
				var newSlug=(Transform)Object.Instantiate(slug,transform.position,transform.rotation);
				
				// Integer division halves the strength, so at 25 Random.Range(12, 25) gives an
				// impulse of 12 to 24.
				newSlug.rigidbody.AddForce(transform.up*Random.Range(slugEjectStrength/2,slugEjectStrength),ForceMode.Impulse);
				newSlug.rigidbody.AddTorque(new Vector3(Random.value,Random.value,Random.value)*slugEjectStrength,ForceMode.Impulse);
			}
	}
	
	
	
	[RPC]
	public void NetworkShoot (NetworkPlayer owner) {
 	
 	if (networkView.owner==owner){
        var newShoot=(Transform)Object.Instantiate(bullet,transform.position,transform.rotation);
				
   				(newShoot.GetComponent(typeof(Bulletismo)) as Bulletismo).StartCoroutine((newShoot.GetComponent(typeof(Bulletismo)) as Bulletismo).JumpStart(transform.TransformDirection(Vector3.forward),holder));
				var flassh=(Transform)Object.Instantiate(smokeFire,transform.position,transform.rotation);
  		   (flassh.GetComponent(typeof(inkSparks)) as inkSparks).StartCoroutine((flassh.GetComponent(typeof(inkSparks)) as inkSparks).Creation());	
 		}
  }
}
