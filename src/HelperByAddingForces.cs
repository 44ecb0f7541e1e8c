/*
 * Lets the user choose a push with a right-mouse drag on the body and applies that push while any
 * foot reports ground contact. Start gives each foot a ContactCheckers component, and
 * CheckForContact reads those components every frame. Update turns the drag into dragDirection,
 * twistDirection and the sign modifier, then sets addForce. FixedUpdate reads addForce and applies
 * either a force along the drag or a torque around the camera-to-body axis. The e key switches
 * between force and torque; c and v stop or start the push and toggle the body's kinematic state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HelperByAddingForces : MonoBehaviour
{
    public Transform body;
    public Transform[] feet;
    private bool dragging;
    private Vector3 dragStarted;
    private Vector3 dragEnded;
    private Vector3 dragDirection;
    private bool toggleForceTorque;
    /// <summary>
    /// These fields are typed object, so comparisons and products on them go through runtime
    /// operator dispatch rather than compiled arithmetic.
    /// </summary>
    private object twistDirection;
    private object xInputStartDrag;
    private object xInputEndDrag;
    private int modifier;
    private bool dragDirectionSelected;
    private float hitDistance;
    public int strength;
    private LineRenderer lr;
    private bool addForce;

    public HelperByAddingForces()
    {
        toggleForceTorque = true;
        modifier = 1;
        strength = 10;
        twistDirection = Vector3.zero;
    }

    public virtual void Start()
    {
        lr = (LineRenderer) GetComponent(typeof (LineRenderer));
        for (var index = 0; index < feet.Length; index++)
        {
            // CheckForContact depends on this, since it casts each foot's ContactCheckers
            // component and reads its touching flag.
            feet[index].gameObject.AddComponent("ContactCheckers");
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("e")) toggleForceTorque = !toggleForceTorque;

        // The contact check at the end of Update runs after these keys in the same frame, and when
        // it sets addForce it overrides what c or v chose.
        if (Input.GetKeyDown("c"))
        {
            StopAddingForce();
            body.rigidbody.isKinematic = true;
        }

        if (Input.GetKeyDown("v"))
        {
            StartAddingForce();
            body.rigidbody.isKinematic = false;
        }

        if (Input.GetMouseButtonDown(1))
        {
            var hit = default(RaycastHit);
            // The drag starts only when the ray, limited to 100 units, hits the body's own
            // transform.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100f) &&
                (hit.transform == body))
            {
                xInputStartDrag = Input.mousePosition.x;
                dragging = true;
                dragStarted = hit.point;
                print("started dragging");
                hitDistance = hit.distance;
            }
        }

        if (Input.GetMouseButtonUp(1) && dragging)
        {
            var mouseScreen = Input.mousePosition.x;
            // The release point is compared with the press point along screen x. For example, a
            // press at x=300 and a release at x=420 gives modifier -1, and a release at x=180
            // gives 1. An equal x keeps the previous modifier.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", mouseScreen, xInputStartDrag)))
                modifier = -1;
            else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", mouseScreen, xInputStartDrag))) modifier = 1;

            // Projects the release point at a depth equal to the original hit distance, so
            // dragDirection spans roughly that distance from the camera.
            dragEnded = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, hitDistance));
            dragDirection = dragEnded - dragStarted;
            dragging = false;
            ShowDrag();
            print("stoppedDragging");
            dragDirectionSelected = true;
            // Sets the torque axis to the vector from the camera to the body.
            twistDirection = body.position - Camera.main.transform.position;
        }

        // While contact holds, the push starts only after a drag has been completed. Losing
        // contact stops the push and discards the chosen direction, so a new drag is needed. With
        // contact but no chosen direction, neither branch runs and addForce keeps its value.
        if (CheckForContact() && dragDirectionSelected)
            StartAddingForce();
        else if (!CheckForContact())
        {
            StopAddingForce();
            dragDirectionSelected = false;
        }
    }

    /// <summary>
    /// Returns true when at least one foot's touching flag is set, and false when the feet array is
    /// empty.
    /// </summary>
    public virtual bool CheckForContact()
    {
        var touching = false;
        for (var index = 0; index < feet.Length; index++)
        {
            if (((ContactCheckers) feet[index].GetComponent(typeof (ContactCheckers))).touching) touching = true;
        }

        return touching;
    }

    public virtual void ShowDrag()
    {
        lr.SetPosition(0, dragStarted);
        lr.SetPosition(1, dragEnded);
    }

    public virtual void StartAddingForce()
    {
        addForce = true;
    }

    public virtual void StopAddingForce()
    {
        addForce = false;
    }

    /// <summary>
    /// A drag vector of (0,1,0) with strength 10 gives a force of (0,10,0). The torque is
    /// twistDirection × strength × modifier, so the drag's left/right sense flips the spin.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!addForce) return;
        if (toggleForceTorque)
            body.rigidbody.AddForce(dragDirection * strength);
        else
            body.rigidbody.AddTorque((Vector3) RuntimeServices.InvokeBinaryOperator("op_Multiply",
                RuntimeServices.InvokeBinaryOperator("op_Multiply", twistDirection, strength), modifier));
    }
}
