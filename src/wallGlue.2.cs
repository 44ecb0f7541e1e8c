/*
 * At start, gives each direct child brick a random Rigidbody mass of 1 to 5, since the integer
 * Range excludes 6.
 */
using System;
using UnityEngine;

[Serializable]
public class wallGlue : MonoBehaviour
{
	Rigidbody brickUnder;
	public void Start()
	{
		SetGlue();
	}
	public void SetGlue()
	{
		foreach (Transform child in transform)
		{
			int rand = UnityEngine.Random.Range(1, 6);
			child.rigidbody.mass = rand;
		}
	}
}
