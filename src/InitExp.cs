/*
 * On each left click, spawns the explosion prefab seven units along the click ray's direction,
 * measured from the world origin.
 */
using System;
using UnityEngine;

[Serializable]
public class InitExp : MonoBehaviour
{
	public Transform expPrefab;

	public virtual void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Instantiate(expPrefab, ray.direction * 7, Quaternion.identity);
		}
	}

	public virtual void Main () 
	{
	}
}
