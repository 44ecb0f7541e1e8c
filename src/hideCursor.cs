/*
 * Hides the cursor on Awake, and on Escape shows it again and quits the application.
 */
using System;
using UnityEngine;

[Serializable]
public class hideCursor : MonoBehaviour
{
	public virtual void Awake()
	{
		Screen.showCursor = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Screen.showCursor = true;
			Application.Quit();
		}
	}
}
