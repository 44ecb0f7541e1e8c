/*
 * Drags with the left mouse button. The direction from wzgledemTrans toward the mouse is sampled
 * every frame. While the button is held, FixedUpdate pushes movingPart along it and pushes
 * counterPart the opposite way at a point offset from counterPart's origin, so the reaction also
 * turns counterPart. Both forces are scaled by movingStrength and specialMultiplayer.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class armDragPCSecbutt : MonoBehaviour
{
    private bool togglee;

    private Vector3 personalSpaceUpTorso;

    private Vector3 calculatedSpecialPoint;

    public int maxx;

    public float specialMultiplayer;

    public Rigidbody movingPart;

    public Rigidbody counterPart;

    public int movingStrength;

    public Transform wzgledemTrans;

    private Vector3 movingDirection;

    public armDragPCSecbutt()
    {
        // A local offset in counterPart's space, converted to world space on each physics step
        // where the force is applied.
        this.personalSpaceUpTorso = new Vector3(-0.14f, 0.26f, 0);
        this.calculatedSpecialPoint = Vector3.zero;
        this.maxx = 2;
        this.specialMultiplayer = 1f;
        this.movingStrength = 100;
    }

    public virtual void Update()
    {
        this.GetDirection();
        if (Input.GetMouseButtonDown(0))
        {
            this.togglee = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            this.togglee = false;
        }
        Debug.DrawLine(this.calculatedSpecialPoint, Vector3.zero, Color.black);
    }

    public virtual void CheckerIfNotTooFar()
    {
        float dist = (this.movingPart.transform.position - this.counterPart.transform.position).magnitude;
        // maxx is an int here. For example, maxx 2 with the parts 1.5 apart gives 0.5, and beyond
        // 2 apart the value is negative.
        this.specialMultiplayer = this.maxx - dist;
    }

    public virtual void FixedUpdate()
    {
        if (this.togglee)
        {
            this.movingPart.AddForce(this.movingStrength * this.movingDirection * this.specialMultiplayer);
            
            // Stored so that Update can draw a debug line from this point to the world origin.
            this.calculatedSpecialPoint = this.counterPart.transform.TransformPoint(this.personalSpaceUpTorso);
            // Applying the force away from the centre of mass adds torque as well as linear force.
            this.counterPart.AddForceAtPosition(this.movingStrength * - this.movingDirection * this.specialMultiplayer, this.calculatedSpecialPoint);
        }
    }

    public virtual void GetDirection()
    {
        Vector3 mouseCoords = Input.mousePosition;
        Vector3 mousePosInWorld = Camera.main.ScreenToWorldPoint(mouseCoords);
        Vector3 personalSpace = this.wzgledemTrans.position;
        personalSpace.z = Camera.main.transform.position.z;
        this.movingDirection = (mousePosInWorld - personalSpace).normalized;
        // The direction has length 2 after scaling, doubling the force for a given strength.
        this.movingDirection = Vector3.Scale(this.movingDirection, new Vector3(2, 2, 2));
        personalSpace.z = 0;
        Debug.DrawRay(personalSpace, this.movingDirection, Color.yellow);
    }

    public virtual void Main()
    {
    }
}
