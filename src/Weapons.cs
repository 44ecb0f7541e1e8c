/*
 * Settings for one weapon, which AimAndShoot reads when it selects the weapon.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Weapons : MonoBehaviour
{
    public Transform ammo;

    public int shootStrength = 35;

    public new virtual void Main()
    {
    }
}
