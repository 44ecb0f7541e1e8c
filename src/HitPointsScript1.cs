/*
 * Tracks remaining hit points and shows them as the x scale of the hp bar. When they reach zero it
 * strips the listed scripts, frees the gun, and removes the bar and itself.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class HitPointsScript1 : MonoBehaviour
{
private object startingXpos;

public bool enemy_inverseLocalPositionMovement = false;

public MonoBehaviour[] scriptsToDestroy;

public Transform gunWithScriptToDestroy;

public string gunScriptName;

private int currentDamage = 9;

public bool onDeadDropSomething = false;

public Transform onDeadDrop;

public bool onDeadRestartGame = false;

private float onDeadRestartTimeOut = 5;

public Transform hp;

public void Start (
)
{
startingXpos = hp.localPosition.x;
}

public void AddDamage (
float valueDamage
)
{
// The float difference is truncated toward zero: 9 minus 2.5 gives 6.5, which is stored as 6.
currentDamage = (int)(currentDamage - valueDamage);
Vector3 hpScale = hp.localScale;
hpScale.x = currentDamage;
hp.localScale = hpScale;
// The bar's scale is clamped at 0 even though the counter itself can go negative.
if ((hp.localScale.x < 0)) {
Vector3 clampedScale = hp.localScale;
clampedScale.x = 0;
hp.localScale = clampedScale;
}
if ((currentDamage <= 0)) {
{
MonoBehaviour[] scripts = scriptsToDestroy;
for (int i = 0, count = scripts.Length; i < count; ++i) {
MonoBehaviour script = scripts[i];
UnityEngine.Object.Destroy(script);
}
}
UnityEngine.Object.Destroy(gunWithScriptToDestroy.GetComponent(gunScriptName));
// A jointed gun just loses its joint; an unjointed one gets its own interpolated Rigidbody and is
// unparented so it can fall free.
if (((bool)(gunWithScriptToDestroy.GetComponent(typeof(FixedJoint))))) {
UnityEngine.Object.Destroy(gunWithScriptToDestroy.GetComponent(typeof(FixedJoint)));
} else {
Rigidbody guntRigidbody = ((Rigidbody)(gunWithScriptToDestroy.gameObject.AddComponent(typeof(Rigidbody))));
guntRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
gunWithScriptToDestroy.parent = null;
}
UnityEngine.Object.Destroy(hp.gameObject);
UnityEngine.Object.Destroy(this);
}
}

public void Main ()
{
}
}
