/*
 * Each frame, faces and moves this object across the ground plane along the left stick, with the
 * triggers scaling its speed.
 */
using UnityEngine;

[System.Serializable]
public class steering : MonoBehaviour
{
	public int rotateSpeed = 3;
	public int speed = 10;

	public void Update()
	{
		Go();
	}

	public Vector3 Direction()
	{
		float horizontal = Input.GetAxis("LAnalX");
		float vertical = Input.GetAxis("LAnalY");

		return new Vector3(horizontal, 0, vertical);
	}

	public void Go() 
	{	
		Vector3 direction = Direction();
		// A trigger axis of -1 to 1 scales speed from half to one and a half times. For example,
		// speed 10 with trigger 1 gives 15.
		float boostedSpeed = speed + Input.GetAxis("Triggers")*speed/2;
		// Stick deflections of 0.2 or less are ignored.
		if (direction.magnitude > 0.2f)
		{
			transform.forward = direction;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime * rotateSpeed);
			transform.Translate(direction * boostedSpeed * Time.deltaTime, Space.World);
		}
	}
}
