/*
 * Aims a jump at the mouse cursor and rolls the body from the triggers. Each frame
 * GettingCardinalAngles recomputes jumpDirection. Then ButtonA or a left click applies an impulse
 * along it, Triggers adds torque about z, and ShowingAngles draws the aim as debug rays.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Jump : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        this.GettingCardinalAngles();
        if ((UnityEngine.Input.GetButtonDown("ButtonA") || UnityEngine.Input.GetMouseButtonDown(0)))
        {
            this.rigidbody.AddForce((this.jumpDirection * this.jumpStrength), UnityEngine.ForceMode.Impulse);
        }
        this.triggers = UnityEngine.Input.GetAxis("Triggers");
        this.rigidbody.AddTorque((UnityEngine.Vector3.forward * (this.triggers * this.rollStrength)));
        this.ShowingAngles();
    }

    public virtual void ShowingAngles()
    {
        UnityEngine.Debug.DrawRay(this.transform.position, (this.controllerAngle * 3f), UnityEngine.Color.yellow);
        UnityEngine.Debug.DrawRay(this.transform.position, (this.jumpDirection * 3f), UnityEngine.Color.red);
    }

    public virtual void GettingCardinalAngles()
    {
        float horizontal = UnityEngine.Input.GetAxis("LAnalX");
        float vertical = UnityEngine.Input.GetAxis("LAnalY");
        // Passes the object's depth in front of the camera to ScreenToWorldPoint. The result replaces
        // jumpDirection every frame, so its default of up only holds before the first Update.
        UnityEngine.Vector3 mousePosition = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, (this.transform.position.z - UnityEngine.Camera.main.transform.position.z)));
        UnityEngine.Vector3 shootDir = (mousePosition - this.transform.position).normalized;
        this.jumpDirection = shootDir;
    }

    public Jump()
    {
        this.jumpDirection = UnityEngine.Vector3.up;
        this.jumpStrength = 15f;
        this.rollStrength = 90f;
    }

    public UnityEngine.Vector3 jumpDirection;
    public float jumpStrength;
    public float rollStrength;
    public float triggers;
    private UnityEngine.Vector3 controllerAngle;
}
