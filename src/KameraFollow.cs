/*
 * Moves the camera toward the watched transform plus modifier at a fixed speed in the XY plane,
 * and never lets it rise above its starting height. Holding the right mouse button pauses
 * following unless overrideInUse forces it back on. CameraFollow runs before that button check, so
 * a change takes effect on the next frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class KameraFollow : MonoBehaviour
{
    public Vector3 modifier;

    public Transform watched;

    public bool overrideInUse;

    /// <summary>
    /// Kept as a boxed object, so the height comparison and assignment below go through runtime
    /// operator and unboxing calls.
    /// </summary>
    private object startingY;

    public bool optionalTilting;

    private bool inUse;

    public int speed;

    public float minimalDistanceToMove;

    public KameraFollow()
    {
        this.modifier = Vector3.zero;
        this.inUse = true;
        this.speed = 10;
        this.minimalDistanceToMove = 3f;
    }

    public virtual void Start()
    {
        this.startingY = this.transform.position.y;
    }

    public virtual void Update()
    {
        this.CameraFollow();
        if (Input.GetMouseButtonDown(1))
        {
            this.inUse = false;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            this.inUse = true;
        }
        if (this.overrideInUse)
        {
            this.inUse = true;
        }
        // Clamps after moving, so the camera can drop below its start height but never goes above
        // it.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.transform.position.y, this.startingY)))
        {
            Vector3 position = this.transform.position;
            position.y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(this.startingY);
            this.transform.position = position;
        }
    }

    public virtual void CameraFollow()
    {
        if (this.inUse && ((bool)this.watched))
        {
            Vector3 cameraTarget = this.watched.position + this.modifier;
            Vector3 currentPosition = this.transform.position;
            // The target takes the camera's own z, so depth plays no part in the distance or
            // direction.
            cameraTarget.z = currentPosition.z;
            Vector3 direction = (cameraTarget - currentPosition).normalized;
            float distance = (cameraTarget - currentPosition).magnitude;
            // Inside minimalDistanceToMove the camera stays still. Beyond it the camera moves
            // speed units per second regardless of distance; for example, speed 10 at 0.02 s per
            // frame moves it 0.2 units.
            if (!(distance >= this.minimalDistanceToMove))
            {
                return;
            }
            this.transform.Translate(direction * this.speed * Time.deltaTime, UnityEngine.Space.World);
        }
    }

    public virtual void Main()
    {
    }
}
