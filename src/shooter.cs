/*
 * Each frame turns the object to face the mouse cursor, placed 10 units in front of the main
 * camera. On a left click it spawns a bullet at the object's position and rotation and launches it
 * toward the cursor.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class shooter : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        UnityEngine.Vector3 mousePosition = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, 10f));
        this.transform.LookAt(mousePosition);
        // The direction is normalized, so the launch impulse is always strengthShoot (100)
        // whatever the cursor distance; the bullet prefab needs a Rigidbody.
        UnityEngine.Vector3 shootDir = (mousePosition - this.transform.position).normalized;
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Transform bulletObj = (UnityEngine.Transform) Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation);
            bulletObj.rigidbody.AddForce((shootDir * this.strengthShoot), UnityEngine.ForceMode.Impulse);
        }
    }

    public shooter()
    {
        this.strengthShoot = 100;
    }

    public UnityEngine.Transform bullet;
    public int strengthShoot;
}
