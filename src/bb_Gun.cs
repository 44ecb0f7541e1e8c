/*
 * Fires a bullet prefab on a left mouse click or a named button, with a separate button name for a
 * second player. Shoot optionally kicks this body with a torque impulse. It then spawns the bullet
 * and starts its JumpStart coroutine with the forward direction and holder, and spawns a smoke
 * prefab and starts its Creation coroutine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_Gun : MonoBehaviour
{
    public bool impact;
	
    public bool secondPlayer;

    private string litButtonX;

    public Transform bullet;

    public int bulletStrength;

    private int impactShook;

    public Transform holder;

    public Transform smokeFire;

    public bb_Gun()
    {
        this.impact = true;
        this.litButtonX = "ButtonX";
        this.bulletStrength = 10;
        this.impactShook = 25;
    }

    public virtual void Start()
    {
        // Appends 2 once in Start, so secondPlayer must be set before Start runs; ButtonX becomes
        // ButtonX2.
        if (this.secondPlayer)
            this.litButtonX = RuntimeServices.op_Addition(this.litButtonX, "2");
    }

    public virtual void Update()
    {
        // The mouse click counts only for the first player, while the named button works for
        // either.
        if ((!this.secondPlayer && Input.GetMouseButtonDown(0)) || Input.GetButtonDown(this.litButtonX))
            this.Shoot();
    }


    public virtual void Shoot()
    {
        if (this.impact)
            this.rigidbody.AddTorque((-Vector3.forward * this.impactShook), ForceMode.Impulse);
        Transform bulletInstance = (Transform)UnityEngine.Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation);
        ((Bulletismo)bulletInstance.GetComponent(typeof(Bulletismo))).StartCoroutine(((Bulletismo)bulletInstance.GetComponent(typeof(Bulletismo))).JumpStart(this.transform.TransformDirection(Vector3.forward), holder));
		
		Transform smokeAndFire = (Transform)UnityEngine.Object.Instantiate(this.smokeFire, this.transform.position, this.transform.rotation);
		((inkSparks)smokeAndFire.GetComponent(typeof(inkSparks))).StartCoroutine(((inkSparks)smokeAndFire.GetComponent(typeof(inkSparks))).Creation());
    }

    public virtual void Main()
    {
    }
}
