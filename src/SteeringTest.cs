/*
 * Slides the object each frame by the horizontal and vertical axes in its own local space, at
 * speedMovement units per second, through Translate without collision.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class SteeringTest : MonoBehaviour
{
	private Vector3 dirMovement;

	public int speedMovement;

	public SteeringTest()
	{
		this.dirMovement = Vector3.zero;
		this.speedMovement = 10;
	}

	public virtual void Update()
	{
		this.dirMovement = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
		base.transform.Translate(this.speedMovement * Time.deltaTime * this.dirMovement);
	}
}
