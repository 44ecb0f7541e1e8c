/*
 * Drives a rolling, jumping physics character from a gamepad and lets it punch, shoot, throw and
 * mount seats. Update reads input into shared fields (movingDirection, jump, rolling), and
 * FixedUpdate turns them into forces, so input and physics meet only through those fields.
 * Collision callbacks keep the touching flag used for ground control and remember a nearby seat.
 * Mounting hands control to the seat's Steering component and turns steering off here until the
 * character leaves the seat.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CharacterMoving : MonoBehaviour
{
    public bool xbox = true;

    public bool arrows;

    public bool mouseDrag;

    public bool enableRolling = true;

    public bool enableSteering = true;

    /// <summary>
    /// Left stick vector, reused as the direction for movement, punching, shooting and throwing.
    /// </summary>
    public Vector3 movingDirection;

    public int throwForce = 100;

    public Rigidbody razielim;

    /// <summary>
    /// Throwing is performed only when this is set.
    /// </summary>
    public bool throww;

    public int handsReach = 3;

    public Transform inkSparks;

    public int shootStrength = 10;

    public int shootRecoil = 2;

    /// <summary>
    /// Ray length for Shoot, compared with handsReach for Punch.
    /// </summary>
    private int shootLength = 55;

    public float minimalAimMagnitude = 0.4f;

    public Vector3 realAim = Vector3.right;

    public Vector3 controllerAim = Vector3.right;

    private bool showAiming;

    public float minimalVisualAiming = 0.5f;

    public int rollingStrength = 10;

    public float rolling;

    public float movingStrength = 1.0f;

    public int jumpStrength = 10;

    /// <summary>
    /// Set on ButtonA press and cleared on release or after one jump impulse.
    /// </summary>
    private bool jump;

    /// <summary>
    /// True while in contact with anything, which enables move and jump forces.
    /// </summary>
    public bool touching;

    /// <summary>
    /// Seat-tagged object currently in contact, if any.
    /// </summary>
    private Transform seat;

    public new virtual void Update()
    {
        // While mounted on a seat steering is off, so no input is read here.
        if (enableSteering) SimpleSteering();
    }

    public virtual void SimpleSteering()
    {
        float chord = Input.GetAxis("LAnalX");
        float pull = Input.GetAxis("LAnalY");
        movingDirection = new Vector3(chord, pull, 0);
        if (Input.GetButtonDown("ButtonA")) jump = true;
        if (Input.GetButtonUp("ButtonA")) jump = false;
        if (Input.GetButtonDown("ButtonX")) Punch();
        // Trigger axis times rollingStrength, e.g. a full trigger (1) with strength 10 gives
        // torque 10 in FixedUpdate.
        rolling = Input.GetAxis("Triggers") * rollingStrength;
        if (Input.GetButtonDown("LB")) {
            print("shoot");
            Shoot();
        }
        if (Input.GetButtonDown("RB")) ThrowRaziel();
        if (seat && Input.GetButtonDown("ButtonY")) {
            enableSteering = false;
            ((Steering)seat.GetComponent(typeof(Steering))).Mount();
        }
        if (Input.GetButton("ButtonB")) {
        }
        if (Input.GetButtonUp("ButtonB")) GrabItself();
    }

    public virtual void ThrowRaziel()
    {
        if (throww) {
            Vector3 dir = movingDirection;
            // The direction vector is read as Euler angles in degrees, so the spawned rotation is
            // at most about one degree; the motion comes from the force.
            Rigidbody projectyle = ((Rigidbody)Instantiate(razielim, transform.position, Quaternion.Euler(dir)));
            // E.g. a full right stick (1,0,0) with throwForce 100 gives an impulse of (100,0,0).
            projectyle.AddForce(dir * throwForce, ForceMode.Impulse);
        }
    }

    public virtual void GrabItself()
    {
    }

    public virtual void Punch()
    {
        Vector3 fwd = movingDirection;
        RaycastHit hit = new RaycastHit();
        // Short ray of handsReach units along the stick; misses do nothing, with no recoil and no
        // sparks.
        if (Physics.Raycast(transform.position, fwd, out hit, handsReach)) {
            // Recoil pushes the character the opposite way of the blow.
            rigidbody.AddForce(-fwd * shootRecoil, ForceMode.Impulse);
            if (hit.rigidbody) hit.rigidbody.AddForceAtPosition(fwd * shootStrength, hit.point, ForceMode.Impulse);
            Transform sparks = ((Transform)Instantiate(this.inkSparks, hit.point, Quaternion.identity));
            ((ParticleEmitter)sparks.GetComponent(typeof(ParticleEmitter))).worldVelocity = -fwd;
            // Calls Creation on the spawned effect's inkSparks script by name, at run time.
            UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[] {}, typeof(MonoBehaviour));
        }
    }

    public virtual void Shoot()
    {
        Vector3 fwd = movingDirection;
        RaycastHit hit = new RaycastHit();
        // Same sequence as Punch, but with a reach of shootLength units.
        if (Physics.Raycast(transform.position, fwd, out hit, shootLength)) {
            rigidbody.AddForce(-fwd * shootRecoil, ForceMode.Impulse);
            if (hit.rigidbody) hit.rigidbody.AddForceAtPosition(fwd * shootStrength, hit.point, ForceMode.Impulse);
            Transform sparks = ((Transform)Instantiate(this.inkSparks, hit.point, Quaternion.identity));
            ((ParticleEmitter)sparks.GetComponent(typeof(ParticleEmitter))).worldVelocity = -fwd;
            UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[] {}, typeof(MonoBehaviour));
        }
    }

    public new virtual void FixedUpdate()
    {
        if (touching) {
            // Move and jump forces apply only while touching; rolling torque below applies even in
            // the air.
            rigidbody.AddForce(movingStrength * movingDirection);
            if (jump) rigidbody.AddForce(Vector3.up * jumpStrength, ForceMode.Impulse);
            // Cleared after every touching physics step, so a held button gives one impulse per
            // contact step and not a continuous push.
            jump = false;
        }
        // Torque about world forward spins the body in the XY plane the character moves in.
        rigidbody.AddTorque(Vector3.forward * rolling);
    }

    public new virtual void OnCollisionEnter(Collision collision)
    {
        // Any collision counts as ground contact.
        touching = true;
        // A spark effect spawns at the first contact point of every new collision.
        Transform sparks = ((Transform)Instantiate(this.inkSparks, collision.contacts[0].point, Quaternion.identity));
        UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[] {}, typeof(MonoBehaviour));
    }

    public new virtual void OnCollisionExit(Collision collision)
    {
        // Leaving any one collider clears the flag; OnCollisionStay sets it again on the next
        // physics step if other contacts remain.
        touching = false;
        // An exit can report no contact points, so the spark is skipped then.
        if (collision.contacts.Length > 0) {
        Transform sparks = ((Transform)Instantiate(this.inkSparks, collision.contacts[0].point, Quaternion.identity));
        UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[] {}, typeof(MonoBehaviour));
        }
        // Leaving the remembered seat restores steering and releases the seat.
        if (collision.transform == seat) {
            enableSteering = true;
            ((Steering)seat.GetComponent(typeof(Steering))).Dismount();
            seat = null;
        }
    }

    public new virtual void OnCollisionStay(Collision collision)
    {
        if (!touching) touching = true;
        // The seat is remembered only while in contact, so ButtonY mounts only when touching a
        // Seat-tagged object.
        if (collision.gameObject.tag == "Seat") {
            print("press Y to mount");
            seat = collision.transform;
        }
    }

    public new virtual void Main()
    {
    }
}
