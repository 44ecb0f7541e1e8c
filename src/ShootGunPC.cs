/*
 * Fires a gun on left click. It plays a random shot sound, kicks its own rigidbody with torque,
 * and spawns a bullet and smoke. It can also spawn a muzzle flash and an ejected slug, and it
 * tells other peers to replay the shot. A coroutine limits the fire rate: timerSaysYes drops on
 * each shot and comes back after delayShot seconds. On other peers, NetworkShoot spawns only the
 * bullet and smoke, and only on the copy owned by the player who fired. Start decides whether
 * sounds are used from whether an AudioSource exists.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShootGunPC : MonoBehaviour
{
    private bool impact;

    private bool timerSaysYes;

    public float delayShot;

    private bool useSounds;

    public AudioClip[] shootSounds;

    public Transform bullet;

    public int bulletStrength;

    private int impactShook;

    public Transform holder;

    public string bulletScriptName;

    public Transform slug;

    public int slugEjectStrength;

    public bool useSlug;

    public bool overrideInkCreatingNeed;

    public bool useFlash;

    public Transform flashPrefab;

    public Transform smokeFire;

    public ShootGunPC()
    {
        this.impact = true;
        this.timerSaysYes = true;
        this.delayShot = 1f;
        this.useSounds = true;
        this.bulletStrength = 10;
        this.impactShook = 25;
        this.bulletScriptName = "Bulletismo";
        this.slugEjectStrength = 25;
        this.useSlug = true;
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0) && this.timerSaysYes)
        {
            this.Shoot();
            // The RPC is sent only when connected. It passes the shooter's NetworkPlayer so that
            // receivers can match it against the owner.
            if (Network.peerType != NetworkPeerType.Disconnected)
            {
                this.networkView.RPC("NetworkShoot", RPCMode.Others, Network.player);
            }
            this.timerSaysYes = false;
            this.StartCoroutine(this.DelayShot());
        }
        if (this.useSounds)
        {
            // Mathf.Lerp with t of 1 returns the target, so the pitch goes straight to 0.8, or to
            // 0.4 when the time scale is below 0.2.
            if (Time.timeScale >= 0.2f)
            {
                this.audio.pitch = Mathf.Lerp(this.audio.pitch, 0.8f, 1);
            }
            else
            {
                this.audio.pitch = Mathf.Lerp(this.audio.pitch, 0.4f, 1);
            }
        }
    }

    /// <summary>
    /// Re-enables firing after delayShot seconds. With the default of 1, that allows at most one
    /// shot per second.
    /// </summary>
    public virtual System.Collections.IEnumerator DelayShot()
    {
        yield return new WaitForSeconds(this.delayShot);
        this.timerSaysYes = true;
    }

    public virtual void Start()
    {
        if (!this.GetComponent(typeof(AudioSource)))
        {
            this.useSounds = false;
        }
    }

    public virtual void Shoot()
    {
        if (this.useSounds)
        {
            // With int bounds, Random.Range excludes the maximum, so the index runs from 0 to
            // Length minus 1.
            this.audio.clip = this.shootSounds[UnityEngine.Random.Range(0, this.shootSounds.Length)];
            this.audio.Play();
        }
        if (this.impact)
        {
            // Needs a Rigidbody on this object, which gets an impulse of 25 about the z axis by
            // default.
            this.rigidbody.AddTorque(Vector3.forward * this.impactShook, ForceMode.Impulse);
        }
        Transform bullet = ((Transform)(UnityEngine.Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation)));
        // Looks up the bullet's script by the name in bulletScriptName (default "Bulletismo") and
        // calls its JumpStart late-bound with this object's forward direction and holder.
        UnityRuntimeServices.Invoke(bullet.GetComponent(this.bulletScriptName), "JumpStart", new object[]{ this.transform.TransformDirection(Vector3.forward), this.holder }, typeof(MonoBehaviour));
        Transform smoke = ((Transform)(UnityEngine.Object.Instantiate(this.smokeFire, this.transform.position, this.transform.rotation)));
        // Setting overrideInkCreatingNeed skips starting the smoke's Creation coroutine, but the
        // smoke object is still spawned.
        if (!this.overrideInkCreatingNeed)
        {
            inkSparks ikss = (inkSparks)smoke.GetComponent(typeof(inkSparks));
            ikss.StartCoroutine(ikss.Creation());
        }
        if (this.useFlash)
        {
            // The flash is placed one unit toward negative z from the gun, with no rotation.
            Transform flash = ((Transform)(UnityEngine.Object.Instantiate(this.flashPrefab, this.transform.position - Vector3.forward, UnityEngine.Quaternion.identity)));
            ((inkSparks)flash.GetComponent(typeof(inkSparks))).StartCoroutine(((inkSparks)flash.GetComponent(typeof(inkSparks))).Creation());
        }
        if (this.useSlug)
        {
            Transform slgg = ((Transform)(UnityEngine.Object.Instantiate(this.slug, this.transform.position, this.transform.rotation)));
            // Integer division makes the range 12 to 24 for the default of 25, applied as an
            // impulse along the gun's up. The torque below is random in 0 to 1 on each axis, times
            // 25.
            slgg.rigidbody.AddForce(this.transform.up * UnityEngine.Random.Range(this.slugEjectStrength / 2, this.slugEjectStrength), ForceMode.Impulse);
            slgg.rigidbody.AddTorque(new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value) * this.slugEjectStrength, ForceMode.Impulse);
        }
    }

    [RPC]
    public virtual void NetworkShoot(NetworkPlayer owner)
    {
        // Only the copy owned by the sender replays the shot. It starts JumpStart on the
        // Bulletismo type as a coroutine, and adds no sound, recoil, flash or slug.
        if (this.networkView.owner == owner)
        {
            Transform bullet = ((Transform)(UnityEngine.Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation)));
            ((Bulletismo)bullet.GetComponent(typeof(Bulletismo))).StartCoroutine(((Bulletismo)bullet.GetComponent(typeof(Bulletismo))).JumpStart(this.transform.TransformDirection(Vector3.forward), this.holder));
            UnityEngine.Transform smoke = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(this.smokeFire, this.transform.position, this.transform.rotation)));
            ((inkSparks)(smoke.GetComponent(typeof(inkSparks)))).StartCoroutine(((inkSparks)(smoke.GetComponent(typeof(inkSparks)))).Creation());
        }
    }

    public virtual void Main()
    {
    }
}
