/*
 * Calls enableStairs every frame while floorActive is set; that method has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class MakingFloorActive : MonoBehaviour
{
	public bool floorActive;

	public virtual void Update()
	{
		if (this.floorActive)
		{
			this.enableStairs();
		}
	}

	public virtual void enableStairs()
	{
	}
}
