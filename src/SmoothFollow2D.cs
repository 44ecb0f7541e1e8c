/*
 * Eases this object's x and y toward the target each frame with SmoothDamp and leaves z untouched,
 * so it trails the target by roughly smoothTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	private Transform thisTransform;
	/// <summary>
	/// SmoothDamp reads and updates this speed for each axis. It must persist between frames for
	/// the motion to stay smooth.
	/// </summary>
	private Vector2 velocity;
	
	public void Start () 
	{
		thisTransform = transform;
	}

	public void Update () 
	{
		float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 positionX = thisTransform.position;
		positionX.x = newPositionX;
		thisTransform.position = positionX; // equivalent to transform.position.x = newPositionX;

		// Position is read again after x was written, so only y changes here.
		float newPositionY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		Vector3 positionY = thisTransform.position;
		positionY.y = newPositionY;
		thisTransform.position = positionY; // equivalent to transform.position.y = newPositionY;
	}
}
