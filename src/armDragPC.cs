/*
 * While the right mouse button is held, pushes movingPart toward the mouse cursor as measured from
 * wzgledemTrans. If fix is set, it pushes counterPart the opposite way. The force is scaled by how
 * much closer the two parts are than maxx. Update samples the direction and that factor only while
 * toggled, and FixedUpdate applies the force. Pressing R swaps movingPart and
 * alternativeMovingPart, so the drag and the distance check switch to the other body.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class armDragPC : MonoBehaviour
{
    public bool fix;

    private bool togglee;

    public float maxx;

    public float specialMultiplayer;

    public Rigidbody movingPart;

    public Rigidbody alternativeMovingPart;

    public Rigidbody counterPart;

    public Transform wzgledemTrans;

    private Vector3 movingDirection;

    public int movingStrength;

    public armDragPC()
    {
        this.fix = true;
        this.maxx = 2.3f;
        this.specialMultiplayer = 1f;
        this.movingStrength = 100;
    }

    public virtual void Update()
    {
        // Sampling happens before the press is detected. The physics steps right after a press can
        // therefore use the direction left from the previous hold.
        if (this.togglee)
        {
            this.GetDirection();
            this.CheckerIfNotTooFar();
        }
        if (Input.GetMouseButtonDown(1))
        {
            this.togglee = true;
        }
        if (Input.GetMouseButtonUp(1))
        {
            this.togglee = false;
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            Rigidbody lol = this.alternativeMovingPart;
            this.alternativeMovingPart = this.movingPart;
            this.movingPart = lol;
        }
    }

    public virtual void CheckerIfNotTooFar()
    {
        float dist = (this.movingPart.transform.position - this.counterPart.transform.position).magnitude;
        // With the default maxx of 2.3 and the parts 1.3 apart, the factor is 1. At 2.3 apart it
        // is 0, and farther apart it turns negative, reversing the push.
        this.specialMultiplayer = this.maxx - dist;
    }

    public virtual void FixedUpdate()
    {
        if (this.togglee)
        {
            this.SlightDrag();
        }
    }

    public virtual void GetDirection()
    {
        Vector3 mouseCoords = Input.mousePosition;
        Vector3 mousePosInWorld = Camera.main.ScreenToWorldPoint(mouseCoords);
        Vector3 personalSpace = this.wzgledemTrans.position;
        // Moving the reference point to the camera's z cancels the depth difference when the
        // converted mouse point lies at the camera's depth.
        personalSpace.z = Camera.main.transform.position.z;
        this.movingDirection = (mousePosInWorld - personalSpace).normalized;
        // Scaling makes the vector's length 2. For example, movingStrength 100 with a factor of 1
        // gives a force of magnitude 200.
        this.movingDirection = Vector3.Scale(this.movingDirection, new Vector3(2, 2, 2));
        // z is reset only for drawing the debug ray.
        personalSpace.z = 0;
        Debug.DrawRay(personalSpace, this.movingDirection, Color.yellow);
    }

    public virtual void SlightDrag()
    {
        this.movingPart.rigidbody.AddForce(this.movingStrength * this.movingDirection * this.specialMultiplayer);
        if (this.fix)
        {
            this.counterPart.rigidbody.AddForce(this.movingStrength * - this.movingDirection * this.specialMultiplayer);
        }
    }

    public virtual void Main()
    {
    }
}
