/*
 * It simulates a shooter with reaction time. When a forward ray hits the target layer, it
 * schedules a shot after a random reflex delay, fires, and then locks out for a random cooldown
 * before it can react again. Update runs this cycle through canShootAgain, reflexesInMotion,
 * willShootIn and timeOutBetweenShots. Shoot plays a random clip and spawns a bullet, calling
 * JumpStart by reflection on the script named in bulletScriptName. It then adds smoke, an optional
 * flash and an optional ejected slug.
 */
using UnityEngine;
using System.Collections;	

[System.Serializable]
public class ai_gun_MediumDifficulty : MonoBehaviour {
public float shootingReflexes = 0.5f;
private int targetLayerMask = 1024;
private bool reflexesInMotion;
public float reflexesBarMin = 1.0f;
public float reflexesBarMax = 1.0f;

private bool canShootAgain;

private float willShootIn;
/// <summary>
/// This holds an absolute time, not a duration. Its starting value of 1.0 means the gun cannot
/// become ready until game time reaches one second.
/// </summary>
private float timeOutBetweenShots = 1.0f;
private float timeOutDelayMin = 0.5f;
private float timeOutDelayMax = 1.0f;

private bool useSounds = true;


public Transform bullet;

public int bulletStrength = 10;
private int impactShook = 25;

public Transform holder;

public string bulletScriptName = "Bulletismo";

public bool useSlug = true;
public Transform slug;
public int slugEjectStrength = 25;

public bool overrideInkCreatingNeed = false;  

public bool useFlash = true;
public Transform flashPrefab;

public Transform smokeFire;

public AudioClip[] shootSounds;

public void Update () 
{
if(canShootAgain && IsTargetOnCrosshair())
{
reflexesInMotion = true;
// With the default min and max both at 1.0, the reaction delay is always exactly one second.
willShootIn = Time.time + Random.Range(reflexesBarMin , reflexesBarMax);
canShootAgain = false;
}

// Firing and unblocking share one if/else, so on the frame a shot fires the gun is not made ready.
// It becomes ready only after the cooldown ends.
if(reflexesInMotion && !(Time.time < willShootIn))
{
Shoot();
reflexesInMotion = false;
timeOutBetweenShots = Time.time + Random.Range(timeOutDelayMin , timeOutDelayMax);
}
else if (!canShootAgain && !reflexesInMotion && UnblockCanShootAgain())
canShootAgain = true;


if(useSounds)
{
// Lerp with t = 1 returns the target directly. Pitch is therefore set straight to 0.8 at normal
// speed, or to 0.4 when the time scale is below 0.2.
if(Time.timeScale >= 0.2f) GetComponent<AudioSource>().pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch , 0.8f, 1);
else GetComponent<AudioSource>().pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch , 0.4f, 1);
	}
}

public bool UnblockCanShootAgain()
{
return !(Time.time < timeOutBetweenShots);
}


public bool IsTargetOnCrosshair()
{
RaycastHit hit;

return Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity, targetLayerMask);
}

public void Start()
{
// Without an AudioSource, sounds are turned off, and Update and Shoot then skip every audio call.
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


Transform shotBullet = (Transform)Instantiate(bullet, transform.position, transform.rotation);

MonoBehaviour bulletScript = shotBullet.GetComponent(bulletScriptName) as MonoBehaviour;
// JumpStart is looked up by name and called with the muzzle's world forward direction and the
// holder. If it returns an IEnumerator, that result is run as a coroutine on the bullet's script.
object jumpStart = bulletScript.GetType().GetMethod("JumpStart").Invoke(bulletScript, new object[] { transform.TransformDirection(Vector3.forward) , holder });
if (jumpStart is IEnumerator) bulletScript.StartCoroutine((IEnumerator)jumpStart);

Transform smokeBullet = (Transform)Instantiate(smokeFire, transform.position, transform.rotation);

if(!overrideInkCreatingNeed)
(smokeBullet.GetComponent("inkSparks") as inkSparks).StartCoroutine((smokeBullet.GetComponent("inkSparks") as inkSparks).Creation());
else
{
// When overrideInkCreatingNeed is set, inkSparks is not started. Instead the smoke's particle
// emitter gets the muzzle's forward direction as its world velocity.
ParticleEmitter emitter = smokeBullet.GetComponent("ParticleEmitter") as ParticleEmitter;
emitter.localVelocity = Vector3.zero;
emitter.worldVelocity = transform.forward;
}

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
// impulse of 12 to 24.
slugEjectedcs.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(slugEjectStrength / 2 , slugEjectStrength) , ForceMode.Impulse);
slugEjectedcs.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.value , Random.value , Random.value)* slugEjectStrength , ForceMode.Impulse);
}
}
}
