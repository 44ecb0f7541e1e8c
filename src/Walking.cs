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
		float num = Input.GetAxis("LAnalX");
		float num2 = Input.GetAxis("LAnalY");
		return new Vector3(num, 0f, num2);
	}

	public virtual void Start()
	{
		this.controller = (CharacterController)base.GetComponent(typeof(CharacterController));
	}

	public virtual void Walk()
	{
		Vector3 vector = this.GetDirection();
		vector *= this.speed;
		this.controller.Move(vector * Time.deltaTime);
	}

	public virtual void Update()
	{
		if (Input.GetButton("ButtonA"))
		{
			this.Walk();
		}
	}
}
