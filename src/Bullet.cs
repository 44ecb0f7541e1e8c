/*
 * A bullet stays still until Shoot runs as a coroutine. It then moves forward every frame and
 * destroys itself after delay seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bullet : MonoBehaviour 
{
	public float delay = 3f;
	private bool move = false;
	public float bulletSpeed = 3f;

	public IEnumerator Shoot()
	{
		move = true;
		yield return new WaitForSeconds(delay);
		Destroy(gameObject);
	}

	public void Update()
	{
		if (move)
		{
			transform.Translate(transform.forward * bulletSpeed * Time.deltaTime, Space.World);
		}
	}
}
