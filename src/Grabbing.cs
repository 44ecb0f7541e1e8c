/*
 * Declares a component whose per-frame Update has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class Grabbing : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
