/*
 * Drives a player cube from keyboard and mouse while it touches something. Update first copies the
 * touching flag from CheckForContact into enableSteering. Only when that flag is set does it read
 * movement, rolling and the jump, punch and shoot buttons. FixedUpdate turns the stored
 * movingDirection into a steady push and rolling into torque about z. Punch and Shoot run the same
 * routine with a different reach: a ray along movingDirection, recoil on the cube, an impulse on
 * the hit body and a spark effect at the hit point.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class Cube3d : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void Update()
    {
        this.EnsureContact();
        if (this.enableSteering)
        {
            this.SimpleSteering();
        }
    }

    public virtual void EnsureContact()
    {
        // This field is overwritten every frame, so any value set in the inspector never lasts;
        // the object must carry a CheckForContact.
        this.enableSteering = ((CheckForContact) this.gameObject.GetComponent(typeof(CheckForContact))).touching;
    }

    public virtual void SimpleSteering()
    {
        float horizontal = UnityEngine.Input.GetAxis("Horizontal");
        float vertical = UnityEngine.Input.GetAxis("Vertical");
        this.movingDirection = new UnityEngine.Vector3(horizontal, 0, vertical);
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
        {
            this.Jump();
        }
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            this.Punch();
        }
        // The axis runs from -1 to 1, so with rollingStrength 10 a full positive QE gives rolling
        // -10. The value stays as it is while airborne, because this method stops running but
        // FixedUpdate keeps applying it.
        this.rolling = -1 * UnityEngine.Input.GetAxis("QE") * this.rollingStrength;
        if (UnityEngine.Input.GetMouseButtonDown(1))
        {
            this.Shoot();
        }
    }

    public virtual void Jump()
    {
        this.rigidbody.AddForce((UnityEngine.Vector3.up * this.jumpStrength), UnityEngine.ForceMode.Impulse);
    }

    public virtual void Punch()
    {
        UnityEngine.Vector3 direction = this.movingDirection;
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        // Nothing happens unless the ray hits within handsReach (3 by default). The recoil and the
        // push reuse shootRecoil and shootStrength and scale with movingDirection, which is not
        // normalized: a diagonal input of (1, 0, 1) gives about 2.83 recoil instead of 2.
        if (UnityEngine.Physics.Raycast(this.transform.position, direction, out hit, this.handsReach))
        {
            this.rigidbody.AddForce((-direction * this.shootRecoil), UnityEngine.ForceMode.Impulse);
            if (hit.rigidbody)
            {
                hit.rigidbody.AddForceAtPosition((direction * this.shootStrength), hit.point, UnityEngine.ForceMode.Impulse);
            }
            UnityEngine.Transform inkSparksObj = (UnityEngine.Transform) Object.Instantiate(this.inkSparks, hit.point, UnityEngine.Quaternion.identity);
            ((UnityEngine.ParticleEmitter) inkSparksObj.GetComponent(typeof(UnityEngine.ParticleEmitter))).worldVelocity = -direction;
            // Creation is called by name at runtime on the clone's inkSparks component, so the
            // prefab must carry that component.
            UnityRuntimeServices.Invoke(inkSparksObj.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
        }
    }

    public virtual void Shoot()
    {
        UnityEngine.Vector3 direction = this.movingDirection;
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        // Same as Punch, but the range is shootLength, which is private and so not serialized: it
        // is always 55.
        if (UnityEngine.Physics.Raycast(this.transform.position, direction, out hit, this.shootLength))
        {
            this.rigidbody.AddForce((-direction * this.shootRecoil), UnityEngine.ForceMode.Impulse);
            if (hit.rigidbody)
            {
                hit.rigidbody.AddForceAtPosition((direction * this.shootStrength), hit.point, UnityEngine.ForceMode.Impulse);
            }
            UnityEngine.Transform inkSparksObj = (UnityEngine.Transform) Object.Instantiate(this.inkSparks, hit.point, UnityEngine.Quaternion.identity);
            ((UnityEngine.ParticleEmitter) inkSparksObj.GetComponent(typeof(UnityEngine.ParticleEmitter))).worldVelocity = -direction;
            UnityRuntimeServices.Invoke(inkSparksObj.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
        }
    }

    public virtual void FixedUpdate()
    {
        // This is a continuous force, so speed builds while input is held and contact lasts; the
        // torque below is applied even without contact.
        if (this.enableSteering)
        {
            this.rigidbody.AddForce((this.movingStrength * this.movingDirection));
        }
        this.rigidbody.AddTorque((UnityEngine.Vector3.forward * this.rolling));
    }

    public Cube3d()
    {
        this.enableRolling = true;
        this.enableSteering = true;
        this.handsReach = 3;
        this.shootStrength = 10;
        this.shootRecoil = 2;
        this.shootLength = 55;
        this.rollingStrength = 10;
        this.movingStrength = 1f;
        this.jumpStrength = 10;
    }

    public bool enableRolling;
    public bool enableSteering;
    public UnityEngine.Vector3 movingDirection;
    public int handsReach;
    public UnityEngine.Transform inkSparks;
    public int shootStrength;
    public int shootRecoil;
    private int shootLength;
    public int rollingStrength;
    public float rolling;
    public float movingStrength;
    public int jumpStrength;
    private bool touching;
}
