/*
 * Each frame, pans the object by the right stick with Y inverted, scaled by deltaTime so speed is
 * per second.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCamera : MonoBehaviour
{
	public int speed  = 3;

	public void Update()
	{
		transform.Translate(new Vector3(1 * Input.GetAxis("RAnalX"), 1 * -Input.GetAxis("RAnalY"), 0) * Time.deltaTime * speed);
	}
}
