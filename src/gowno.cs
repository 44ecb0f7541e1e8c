/*
 * Draws a green 500-unit debug ray along the object's forward axis every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class gowno : MonoBehaviour
{
	public virtual void Update()
	{
		Debug.DrawRay(base.transform.position, base.transform.forward * 500f, Color.green);
	}
}
