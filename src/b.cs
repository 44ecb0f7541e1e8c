/*
 * Handles a Shot call carrying the hit point. A glass object destroys itself. Otherwise a solid
 * one spawns an inkSparks copy at the hit point and invokes Creation on its inkSparks component.
 * glass is checked first and defaults to true.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class b : MonoBehaviour
{
	public bool glass;

	public bool solid;

	public bool creature;

	public Transform inkSparks;

	public b()
	{
		this.glass = true;
	}

	public virtual void Shot(Vector3 hitPlace)
	{
		if (this.glass)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		if (this.solid)
		{
			Transform sparks = (Transform)UnityEngine.Object.Instantiate(this.inkSparks, hitPlace, Quaternion.identity);
			UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
		}
	}
}
