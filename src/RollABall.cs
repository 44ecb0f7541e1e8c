/*
 * Pushes the rigidbody by device tilt each frame, then after movement spins the object about the
 * horizontal axis perpendicular to its travel, so it appears to roll without slipping.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof (Rigidbody))]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt = Vector3.zero;
	public float speed;

	private float circ;
	private Vector3 previousPosition;

	public void Start ()
	{
		// This is the circumference from the collider's half-width on x. It converts the distance
		// travelled into degrees turned.
		circ = 2 * Mathf.PI * collider.bounds.extents.x;

		// Set the initial position of this object.
		previousPosition = transform.position;
	}

	public void Update ()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		rigidbody.AddForce(tilt * speed * Time.deltaTime);
	}

	public void LateUpdate ()
	{
		Vector3 axis=transform.position-previousPosition;
		// Turning the ground displacement by 90 degrees gives the roll axis. For example, moving
		// +x by d gives the axis (0,0,-d).
		axis=new Vector3(axis.z, 0, -axis.x);

		// Travelling one full circumference turns the object by 360 degrees.
		transform.Rotate(axis/circ*360, Space.World);

		previousPosition = transform.position;
	}
}
