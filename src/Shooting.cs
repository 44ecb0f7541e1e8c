/*
 * The X button spawns a bullet copy near this object. Its Shoot coroutine is started on the bullet
 * itself, so the timed destroy runs with the bullet.
 */
using UnityEngine;

[System.Serializable]
public class Shooting : MonoBehaviour
{
	public Transform prefBullet;
	/// <summary>
	/// The offset is added in world space, so it does not turn with the shooter.
	/// </summary>
	public Vector3 halfBulletsLength = new Vector3(0,0,2.5f);

	public void Update()
	{
		if (Input.GetButtonDown("ButtonX"))
		{
			Shoot();
		}
	}

	public void Shoot()
	{
		Transform clone = (Transform)Instantiate(prefBullet, transform.position + halfBulletsLength, transform.rotation);
		((Bullet)(clone.GetComponent(typeof(Bullet)))).StartCoroutine_Auto(((Bullet)(clone.GetComponent(typeof(Bullet)))).Shoot());
	}
}
