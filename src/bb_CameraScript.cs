/*
 * While the right mouse button is held, moves this object in world space toward the cursor's world
 * position at speed units per second, keeping its own z.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_CameraScript : MonoBehaviour
{
    public float speed;

    public bb_CameraScript()
        => this.speed = 0.1f;

    public virtual void Update()
    {
        if (Input.GetMouseButton(1))
            this.CameraFollow();
    }


    public virtual void CameraFollow()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 position = this.transform.position;
        // Copying z keeps the direction in the XY plane, so the normalized step is never spent
        // along depth.
        mousePosition.z = position.z;
        Vector3 dir = (mousePosition - position).normalized;
        this.transform.Translate(((dir * this.speed) * Time.deltaTime), Space.World);
        Debug.DrawLine(this.transform.position, mousePosition, Color.yellow);
    }

    public virtual void Main()
    {
    }
}
