/*
 * Moves a CharacterController by the left analog stick, but only on frames while ButtonA is held.
 * Stick X and Y map to world X and Z at speed units per second, with no gravity applied.
 */
using System;
using UnityEngine;

[Serializable]
public class Walking : MonoBehaviour
{
	private CharacterController controller;

	public float speed;

	public Walking()
	{
		this.speed = 6f;
	}

	public virtual Vector3 GetDirection()
	{
		float inputX = Input.GetAxis("LAnalX");
		float inputY = Input.GetAxis("LAnalY");
		return new Vector3(inputX, 0f, inputY);
	}

	public virtual void Start()
	{
		this.controller = (CharacterController)base.GetComponent(typeof(CharacterController));
	}

	public virtual void Walk()
	{
		Vector3 motion = this.GetDirection();
		motion *= this.speed;
		this.controller.Move(motion * Time.deltaTime);
	}

	public virtual void Update()
	{
		if (Input.GetButton("ButtonA"))
		{
			this.Walk();
		}
	}
}
