/*
 * This is the player's gun: a left mouse click fires when the cooldown allows, and a coroutine
 * reopens firing after delayShot seconds. Each shot may play a random clip, and it gives the new
 * bullet's bulletismo3d this transform as its shooting gun. It then spawns smoke, plus an optional
 * flash and an ejected slug. Audio pitch drops while time is slowed.
 */
using UnityEngine;
using System.Collections;	

[System.Serializable]
public class gun3d : MonoBehaviour {
public float delayShot = 0.2f;
private bool timerSaysYes = true;
public bool useSounds = true;
public AudioClip[] shootSounds;
public Transform bullet;
public int bulletStrength = 10;
private int impactShook = 25;
public Rigidbody hand_forBlowback;
public bool useSlug = false;
private bool impact = false;
public Transform slug;
public int slugEjectStrength = 25;
public bool useFlash = false;
public Transform flashPrefab;
public Transform smokeFire;

public void Update () {
if (Input.GetMouseButtonDown(0) && timerSaysYes) { 
Shoot();
// The flag is cleared before DelayShot starts, which blocks further clicks until the coroutine
// sets it back. By default this allows at most one shot every 0.2 seconds.
timerSaysYes = false;
StartCoroutine(DelayShot());
}
if(useSounds)
{
// Lerp with t = 1 sets pitch straight to 0.8, or to 0.4 when the time scale is below 0.2.
if(Time.timeScale >= 0.2f) GetComponent<AudioSource>().pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch , 0.8f, 1);
else GetComponent<AudioSource>().pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch , 0.4f, 1);
	}
}

public IEnumerator DelayShot()
{
// WaitForSeconds uses scaled time, so under a slowed time scale the cooldown lasts longer in real
// time.
yield return new WaitForSeconds(delayShot);
timerSaysYes = true;
}

public void Start()
{
// Without an AudioSource, sounds are turned off, and Update and Shoot skip every audio call.
if (!GetComponent("AudioSource")) useSounds = false;
}

public void Shoot()
{
if(useSounds)
{
// Integer Random.Range excludes the upper bound, so the index always lies within the array's
// length.
GetComponent<AudioSource>().clip = shootSounds[Random.Range(0 , shootSounds.Length)];
GetComponent<AudioSource>().Play();
}

if(impact)	hand_forBlowback.AddTorque(transform.forward * impactShook , ForceMode.Impulse);

Transform shotBullet = (Transform)Instantiate(bullet, transform.position, transform.rotation);
(shotBullet.GetComponent("bulletismo3d") as bulletismo3d).shootingGun = transform;

Transform shotOfSmoke = (Transform)Instantiate(smokeFire , transform.position , transform.rotation);

(shotOfSmoke.GetComponent("inkSparks") as inkSparks).StartCoroutine((shotOfSmoke.GetComponent("inkSparks") as inkSparks).Creation());

if(useFlash)
{
// The flash is placed one unit toward negative world z from the muzzle and is spawned without
// rotation.
Transform flashOfLight = (Transform)Instantiate(flashPrefab, transform.position-Vector3.forward , Quaternion.identity);
(flashOfLight.GetComponent("inkSparks") as inkSparks).StartCoroutine((flashOfLight.GetComponent("inkSparks") as inkSparks).Creation());
}
if(useSlug)
{
Transform slugEjectedcs = (Transform)Instantiate(slug, transform.position, transform.rotation);
// With the default strength of 25, integer division and integer Random.Range give an upward
// impulse of 12 to 24. A random torque up to 25 on each axis follows.
slugEjectedcs.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(slugEjectStrength / 2 , slugEjectStrength) , ForceMode.Impulse);
slugEjectedcs.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.value , Random.value , Random.value)* slugEjectStrength , ForceMode.Impulse);
}
}
}
