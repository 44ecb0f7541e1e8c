/*
 * Moves a CharacterController relative to the main camera. While grounded, each frame turns the
 * horizontal and vertical axes into a ground direction facing away from the camera, scales it by
 * speed, and adds jumpSpeed upward if a jump button is held. In the air the last velocity is kept.
 * Gravity then lowers the vertical part every frame, and the avatar turns to face its horizontal
 * motion.
 */
using System;
using UnityEngine;

[Serializable]
public class AvatarSteering : MonoBehaviour
{
	public float speed;

	public float jumpSpeed;

	public float gravity;

	private Vector3 moveDirection;

	private CharacterController controller;

	private Transform helper;

	public float rotationSpeed;

	public AvatarSteering()
	{
		this.speed = 6f;
		this.jumpSpeed = 8f;
		this.gravity = 20f;
		this.moveDirection = Vector3.zero;
		this.rotationSpeed = 1f;
	}

	public virtual void Start()
	{
		this.controller = (CharacterController)base.GetComponent(typeof(CharacterController));
		// A bare transform created once and reused every frame as a camera-aligned reference frame
		// for turning input into world directions.
		this.helper = new GameObject().transform;
	}

	public virtual void Update()
	{
		if (this.controller.isGrounded)
		{
			this.moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			this.helper.position = Camera.main.transform.position;
			Vector3 position = base.transform.position;
			// Levelling the target to the camera's height keeps LookAt flat, so forward input maps
			// to a ground direction with no up or down tilt.
			position.y = this.helper.position.y;
			this.helper.LookAt(position);
			this.moveDirection = this.helper.TransformDirection(this.moveDirection);
			this.moveDirection *= this.speed;
			if (Input.GetButton("Jump") || Input.GetButton("ButtonA"))
			{
				this.moveDirection.y = this.jumpSpeed;
			}
		}
		Vector3 facing = new Vector3(this.moveDirection.x, 0f, this.moveDirection.z);
		if (facing != Vector3.zero)
		{
			base.transform.rotation = Quaternion.LookRotation(facing);
		}
		// Applied every frame, grounded or not; with gravity 20 and jumpSpeed 8, the upward speed
		// reaches zero after 0.4 seconds in the air.
		this.moveDirection.y = this.moveDirection.y - this.gravity * Time.deltaTime;
		this.controller.Move(this.moveDirection * Time.deltaTime);
	}
}
