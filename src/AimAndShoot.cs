/*
 * Points a weapon with the right stick and fires physics bullets from it. Start copies the
 * inspector-assigned weapon into activeWeapon and loads ammo and shot strength from that weapon's
 * Weapons component. Each frame Update eases the weapon toward the stick's aim, and fires when the
 * mouse, ButtonX or U is pressed.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AimAndShoot : MonoBehaviour
{
    public Transform weapon;

    public Transform activeWeapon;

    public float smooth = 2f;

    public float maxAngle = 45f;

    public int shootStr = 35;

    /// <summary>
    /// Prefab spawned per shot, filled from the weapon's Weapons component in GetActiveWeapon.
    /// </summary>
    private Transform ammo;

    public new virtual void Start()
    {
        GetActiveWeapon();
    }

    public new virtual void Update()
    {
        // Both aiming and firing are skipped while no weapon is active.
        if (activeWeapon) Aim2();
        if (Input.GetMouseButtonDown(0) || Input.GetButtonDown("ButtonX") || Input.GetKeyDown(KeyCode.U)) {
            if (activeWeapon) Shoot();
        }
    }

    public virtual void Aim2()
    {
        float CurrentAimX;
        float CurrentAimY;
        // Defaults to identity, so releasing RB makes the weapon ease back to its rest rotation.
        Quaternion aimTo = Quaternion.identity;
        if (Input.GetButton("RB")) {
            // Stick axes are scaled into degrees: a full right stick (1) with maxAngle 45 gives a
            // 45 degree yaw, while the vertical axis becomes pitch.
            CurrentAimX = Input.GetAxis("RAnalX") * maxAngle;
            CurrentAimY = Input.GetAxis("RAnalY") * maxAngle;
            aimTo = Quaternion.Euler(CurrentAimY, CurrentAimX, 0);
        }
        // Slerp by deltaTime * smooth covers a fraction of the remaining angle each frame, giving
        // an eased, frame-rate-scaled turn rather than a snap.
        activeWeapon.localRotation = Quaternion.Slerp(activeWeapon.localRotation, aimTo, Time.deltaTime * smooth);
    }

    public virtual void Shoot()
    {
        // The bullet spawns one unit along world forward from the weapon and takes the weapon's
        // rotation.
        Transform bullet = ((Transform)Instantiate(ammo, activeWeapon.position + Vector3.forward, activeWeapon.rotation));
        // The impulse is along the bullet's own forward axis, so it follows the weapon's aim.
        bullet.rigidbody.AddRelativeForce(Vector3.forward * shootStr, ForceMode.Impulse);
    }

    public virtual void GetActiveWeapon()
    {
        activeWeapon = weapon;
        // Overwrites the inspector values of ammo and shootStr with the weapon's own settings, so
        // the weapon needs a Weapons component.
        ammo = ((Weapons)activeWeapon.GetComponent(typeof(Weapons))).ammo;
        shootStr = ((Weapons)activeWeapon.GetComponent(typeof(Weapons))).shootStrength;
    }

    public new virtual void Main()
    {
    }
}
