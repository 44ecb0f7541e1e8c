/*
 * It fires as soon as a forward ray hits anything on the target layer, then waits
 * delayBetweenShooting seconds before aiming again. Each shot spawns a bullet and starts its
 * Bulletismo JumpStart coroutine with the muzzle's world forward direction and the holder. It also
 * spawns smoke and starts that object's inkSparks Creation coroutine.
 */
using UnityEngine;


[System.Serializable]
public class ai_gun_HighDifficulty : MonoBehaviour {
public float setDelay = 0.5f;
/// <summary>
/// 1024 equals 1 &lt;&lt; 10, so the ray only hits colliders on layer 10.
/// </summary>
private int targetLayerMask = 1024;
private bool shootingEnabled = false;

public Transform bullet;
public int bulletStrength = 10;
private int impactShook = 25;
public Transform holder;
public Transform smokeFire;

public float delayBetweenShooting = 0.01f;
private float enableShootingAt;

public void Update () {

if(!shootingEnabled && EnableShootDelay())
shootingEnabled = true;

if(shootingEnabled)
PrecisionShooting();
}

public void PrecisionShooting()
{
RaycastHit hit;

if (Physics.Raycast(transform.position, transform.forward, out hit, Mathf.Infinity, targetLayerMask))
{
	// Shooting is disabled and the next allowed time is recorded, so Update turns it back on only
	// after the delay has passed.
	shootingEnabled = false;
	Shoot();
	enableShootingAt = Time.time + delayBetweenShooting;
}
}

public void Shoot()
{
Transform shotBullet = (Transform)Instantiate(bullet, transform.position, transform.rotation);

(shotBullet.GetComponent("Bulletismo") as Bulletismo).StartCoroutine((shotBullet.GetComponent("Bulletismo") as Bulletismo).JumpStart(transform.TransformDirection(Vector3.forward) , holder));

Transform smokeBullet = (Transform)Instantiate(smokeFire, transform.position, transform.rotation);

(smokeBullet.GetComponent("inkSparks") as inkSparks).StartCoroutine((smokeBullet.GetComponent("inkSparks") as inkSparks).Creation());

}

public bool EnableShootDelay() 
{
	// This returns true only once Time.time is strictly past enableShootingAt. That field starts
	// at 0, so the first shot is possible as soon as game time exceeds 0.
	return !( Time.time <= enableShootingAt );
}
}
