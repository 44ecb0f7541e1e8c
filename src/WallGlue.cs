/*
 * Calls SetGlue once when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class WallGlue : MonoBehaviour
{
	public void Start()
	{
		SetGlue();
	}
	public void SetGlue()
	{
	}
}
