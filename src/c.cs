/*
 * Moves the object each frame along the main camera's right and forward vectors, scaled by speed
 * and frame time, in world space; forward includes any camera tilt. Releasing space gives its
 * Rigidbody a jumpForce impulse.
 */
using System;
using UnityEngine;

[Serializable]
public class c : MonoBehaviour
{
	public float speed;

	public float jumpForce;

	public c()
	{
		this.speed = 10f;
		this.jumpForce = 1000f;
	}

	public virtual void Update()
	{
		Vector3 sideways = Input.GetAxis("Horizontal") * Camera.main.transform.right * Time.deltaTime * this.speed;
		Vector3 forwards = Input.GetAxis("Vertical") * Camera.main.transform.forward * Time.deltaTime * this.speed;
		if (Input.GetKeyUp("space"))
		{
			this.rigidbody.AddRelativeForce(base.transform.up * this.jumpForce, ForceMode.Impulse);
		}
		base.transform.Translate(forwards + sideways, Space.World);
	}
}
