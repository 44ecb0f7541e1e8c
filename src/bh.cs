/*
 * Update reads the left stick and the A button. FixedUpdate then pushes along the stick, plus an
 * optional upward impulse, but only while touching is set. Entering or leaving a collision sets or
 * clears that flag. It also spawns an inkSparks copy at the first contact point (an exit has none)
 * and sends it Creation.
 */
using UnityEngine;

[System.Serializable]
public class bh : MonoBehaviour 
{
	public bool enableSteering = true;

	public Vector3 movingDirection;
	public float movingStrength = 1f;
	public int jumpStrength = 10;
	private bool jump = false;

	public bool touching = false;

	public Transform inkSparks;

	public void Update() 
	{
		if (enableSteering)
		{
			SimpleSteering();
		}
	}

	public void SimpleSteering()
	{
		float horizontal = Input.GetAxis("LAnalX");
		float vertical = Input.GetAxis("LAnalY");

		// The vertical stick maps to world y, not z, so it pushes the object up or down.
		movingDirection = new Vector3(horizontal, vertical, 0);

		// Temporary jump controller
		if (Input.GetButtonDown("ButtonA")) jump = true;
		if (Input.GetButtonUp("ButtonA")) jump = false;
	}

	public void FixedUpdate()
	{
		if (touching)
		{
			rigidbody.AddForce(movingStrength * movingDirection);

			if (jump) 
			{
				rigidbody.AddForce(Vector3.up * jumpStrength, ForceMode.Impulse);
			}
			// Jump is cleared after a grounded step, so one press gives at most one impulse. A
			// press made while airborne stays pending until contact or release.
			jump = false;
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		touching = true;
		Transform ink = (Transform)Instantiate(inkSparks, collision.contacts[0].point, Quaternion.identity);
		ink.GetComponent("inkSparks").SendMessage("Creation");
	}

	public void OnCollisionExit(Collision collision)
	{
		touching = false;
		if (collision.contacts.Length == 0) return;
		Transform ink = (Transform)Instantiate(inkSparks, collision.contacts[0].point, Quaternion.identity);
		ink.GetComponent("inkSparks").SendMessage("Creation");
	}
}
