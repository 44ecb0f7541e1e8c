/*
 * At start, adds a fresh component of the assigned ImpactScript's type to each direct child, so
 * only its type is copied and not its field values.
 */
using System;
using UnityEngine;

[Serializable]
public class roznosnik : MonoBehaviour
{
	public ImpactScript skryptDoRozniesnienia;

	public void Start()
	{
		Roznosnik();
	}
	public void Roznosnik()
	{
		foreach (Transform potomek in transform)
		{
			potomek.gameObject.AddComponent(skryptDoRozniesnienia.GetType());
		}
	}
}
