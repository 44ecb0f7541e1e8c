/*
 * Each frame, checks for Escape and reloads the currently loaded level.
 */
using System;
using UnityEngine;

[Serializable]
public class Restart : MonoBehaviour
{
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(Application.loadedLevel);
	}
}
