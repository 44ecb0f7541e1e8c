/*
 * Fires a gun on joystick button 5 or 2, with a cooldown and an optional network relay. Update
 * calls Shoot and, when connected, sends NetworkShoot to other peers. It then clears timerSaysYes
 * until the DelayShot coroutine sets it again after delayShot seconds. Shoot plays a random clip,
 * kicks the body with torque, and spawns the bullet, smoke, an optional flash and an optional
 * ejected slug. NetworkShoot recreates only the bullet and smoke on the receiving side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ShootGunXbox : MonoBehaviour
{
  internal bool impact = true;
  internal bool timerSaysYes = true;
  public float delayShot = 1f;
  internal bool useSounds = true;
  public AudioClip[] shootSounds;
  public Transform bullet;
  public int bulletStrength = 10;
  internal int impactShook = 25;
  public Transform holder;
  public string bulletScriptName = "Bulletismo";
  public Transform slug;
  public int slugEjectStrength = 25;
  public bool useSlug = true;
  public bool overrideInkCreatingNeed;
  public bool useFlash;
  public Transform flashPrefab;
  public Transform smokeFire;
  public virtual void Update()
  {
    // The cooldown check sits inside the button check, so presses during the delay are dropped,
    // not queued.
    if (Input.GetKeyDown(KeyCode.Joystick1Button5) || Input.GetKeyDown(KeyCode.Joystick1Button2))
      if (timerSaysYes)
      {
        Shoot();
        if (Network.peerType != NetworkPeerType.Disconnected)
          networkView.RPC("NetworkShoot", RPCMode.Others, Network.player);
        timerSaysYes = false;
        StartCoroutine(DelayShot());
      }
    if (useSounds)
    {
      // Lerp with t = 1 returns the target directly, so pitch snaps to 0.8 at normal speed and to
      // 0.4 when timeScale is below 0.2.
      if (Time.timeScale >= 0.2)
        this.audio.pitch = Mathf.Lerp(this.audio.pitch, 0.8f, 1);
      else
        this.audio.pitch = Mathf.Lerp(this.audio.pitch, 0.4f, 1);
    }
  }
  public virtual IEnumerator DelayShot()
  {
    yield return new WaitForSeconds(delayShot);
    timerSaysYes = true;
  }
  public virtual void Start()
  {
    // Without an AudioSource, this turns sound off so that Update and Shoot skip their audio
    // branches.
    if (!GetComponent(typeof(AudioSource)))
      useSounds = false;
  }
  public virtual void Shoot()
  {
    if (useSounds)
    {
      // Integer Random.Range excludes its maximum, so the index runs from 0 to Length - 1.
      // shootSounds must not be empty.
      this.audio.clip = shootSounds[UnityEngine.Random.Range(0, shootSounds.Length)];
      this.audio.Play();
    }
    if (impact)
      this.rigidbody.AddTorque(Vector3.forward * impactShook, ForceMode.Impulse);
    Transform newBullet = (Transform) Instantiate(bullet, this.transform.position, this.transform.rotation);
    // Calls JumpStart by name on the component named by bulletScriptName, passing the gun's
    // forward direction and holder.
    UnityScript.Lang.UnityRuntimeServices.Invoke(newBullet.GetComponent(bulletScriptName), "JumpStart", new object[] { this.transform.TransformDirection(Vector3.forward), holder }, typeof(MonoBehaviour));
    Transform smoke = (Transform) Instantiate(smokeFire, this.transform.position, this.transform.rotation);
    // Setting overrideInkCreatingNeed skips starting Creation on the smoke's inkSparks component.
    if (!overrideInkCreatingNeed)
      ((inkSparks)smoke.GetComponent(typeof(inkSparks))).StartCoroutine(((inkSparks)smoke.GetComponent(typeof(inkSparks))).Creation());
    if (useFlash)
    {
      // The flash is placed one unit along world -Z from the gun, with no rotation.
      Transform flash = (Transform) Instantiate(flashPrefab, this.transform.position - Vector3.forward, Quaternion.identity);
      ((inkSparks)flash.GetComponent(typeof(inkSparks))).StartCoroutine(((inkSparks)flash.GetComponent(typeof(inkSparks))).Creation());
    }
    if (useSlug)
    {
      Transform newSlug = (Transform) Instantiate(slug, this.transform.position, this.transform.rotation);
      // This uses integer division and an exclusive maximum. With slugEjectStrength 25 the call is
      // Range(12, 25), so the impulse is 12 to 24 along the gun's up axis.
      newSlug.rigidbody.AddForce(this.transform.up * UnityEngine.Random.Range(slugEjectStrength / 2, slugEjectStrength), ForceMode.Impulse);
      newSlug.rigidbody.AddTorque(new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value) * slugEjectStrength, ForceMode.Impulse);
    }
  }
  [RPC]
  public virtual void NetworkShoot(NetworkPlayer owner)
  {
    // Only the instance whose networkView belongs to the shooting player reproduces the shot.
    if (networkView.owner == owner)
    {
      Transform newBullet = (Transform) Instantiate(bullet, this.transform.position, this.transform.rotation);
      ((Bulletismo)newBullet.GetComponent(typeof(Bulletismo))).StartCoroutine(((Bulletismo)newBullet.GetComponent(typeof(Bulletismo))).JumpStart(this.transform.TransformDirection(Vector3.forward) , holder));
      Transform smoke = (Transform) Instantiate(smokeFire, this.transform.position, this.transform.rotation);
      ((inkSparks)smoke.GetComponent(typeof(inkSparks))).StartCoroutine(((inkSparks)smoke.GetComponent(typeof(inkSparks))).Creation());
    }
  }
  public virtual void Main()
  {
  }
}
