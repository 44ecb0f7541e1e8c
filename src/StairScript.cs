/*
 * On any frame spent inside a trigger, pressing Z casts a ray straight down and prints the name of
 * every hit, then "done". The cast passes stairLayerMask as its layer mask, so only colliders on
 * layers whose bits are set in it are reported. Start, GoDown and GoUp have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class StairScript : MonoBehaviour
{
	public LayerMask mask;

	public int stairLayerMask;

	public StairScript()
	{
		this.mask = 12;
		this.stairLayerMask = 4096;
	}

	public virtual void OnTriggerStay()
	{
		if (Input.GetKeyDown(KeyCode.Z))
		{
			this.Check(-Vector3.up);
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Check(Vector3 direct)
	{
		RaycastHit[] hits = Physics.RaycastAll(base.transform.position, direct, float.PositiveInfinity, this.stairLayerMask);
		for (int i = 0; i < hits.Length; i++)
		{
			MonoBehaviour.print(hits[i].transform.name);
		}
		MonoBehaviour.print("done");
	}

	public virtual void GoDown()
	{
	}

	public virtual void GoUp()
	{
	}
}
