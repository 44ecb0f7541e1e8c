/*
 * Player-controlled rigidbody that moves, jumps, rolls and strikes by raycast only while it is in
 * contact with something. Update first copies CheckForContact.touching into enableSteering. If the
 * body is in contact, Update then reads input into movingDirection and rolling and fires the
 * one-off impulses. FixedUpdate applies the continuous force and torque from those fields. Punch
 * and Shoot share the same ray logic and differ only in reach, handsReach versus shootLength.
 */
using UnityEngine;
public class Cube2d : MonoBehaviour
{
  public bool enableRolling = true;
  public bool enableSteering = true;
  public Vector3 movingDirection;
  public int handsReach = 3;
  public Transform inkSparks;
  public int shootStrength = 10;
  public int shootRecoil = 2;
  internal int shootLength = 55;
  public int rollingStrength = 10;
  public float rolling;
  public float movingStrength = 1f;
  public int jumpStrength = 10;
  internal bool touching;
  public virtual void Update()
  {
    EnsureContact();
    if (enableSteering)
      SimpleSteering();
  }
  public virtual void EnsureContact()
  {
    // Needs a CheckForContact on the same GameObject. Because this overwrites the inspector value
    // every frame, steering is controlled by contact alone.
    enableSteering = ((CheckForContact)gameObject.GetComponent(typeof(CheckForContact))).touching;
  }
  public virtual void SimpleSteering()
  {
    var horizontal = Input.GetAxis("Horizontal");
    var vertical = Input.GetAxis("Vertical");
    // Raw axis values are not normalized. A full diagonal gives a length of about 1.41, which
    // scales the movement force and the recoil and hit impulses.
    movingDirection = new Vector3(horizontal,vertical,0);
    if (Input.GetKeyUp(KeyCode.Space))
      Jump();
    if (Input.GetMouseButtonDown(0))
      Punch();
    // QE is a named input axis. Its sign is inverted, so with rollingStrength 10 and an axis value
    // of 1, rolling is -10.
    rolling = -Input.GetAxis("QE") * rollingStrength;
    if (Input.GetMouseButtonDown(1))
      Shoot();
  }
  public virtual void Jump()
  {
    rigidbody.AddForce(Vector3.up * jumpStrength, ForceMode.Impulse);
  }
  public virtual void Punch()
  {
    var direction = movingDirection;
    RaycastHit hit;
    var hasHit = Physics.Raycast(transform.position,direction,out hit,handsReach);
    if (hasHit)
      {
      // Pushes this body back, opposite to the strike direction.
      rigidbody.AddForce(-(direction) * shootRecoil, ForceMode.Impulse);
      if (hit.rigidbody)
        hit.rigidbody.AddForceAtPosition(direction * shootStrength, hit.point, ForceMode.Impulse);
      // The spark's world velocity points back along the strike.
      var sparks = (Transform) Instantiate(inkSparks,hit.point,Quaternion.identity);
      ((ParticleEmitter)sparks.GetComponent(typeof(ParticleEmitter))).worldVelocity = -(direction);
      UnityScript.Lang.UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
    }
  }
  public virtual void Shoot()
  {
    var direction = movingDirection;
    RaycastHit hit;
    var hasHit = Physics.Raycast(transform.position,direction,out hit,shootLength);
    if (hasHit)
      {
      rigidbody.AddForce(-(direction) * shootRecoil, ForceMode.Impulse);
      if (hit.rigidbody)
        hit.rigidbody.AddForceAtPosition(direction * shootStrength, hit.point, ForceMode.Impulse);
      var sparks = (Transform) Instantiate(inkSparks,hit.point,Quaternion.identity);
      ((ParticleEmitter)sparks.GetComponent(typeof(ParticleEmitter))).worldVelocity = -(direction);
      UnityScript.Lang.UnityRuntimeServices.Invoke(sparks.GetComponent("inkSparks"), "Creation", new object[0], typeof(MonoBehaviour));
    }
  }
  public virtual void FixedUpdate()
  {
    // A continuous force in the default ForceMode.Force, applied on each physics step while in
    // contact.
    if (enableSteering)
      rigidbody.AddForce(movingStrength * movingDirection);
    // Torque is applied even without contact, using the last rolling value computed while steering
    // was on.
    rigidbody.AddTorque(Vector3.forward * rolling);
  }
  public virtual void Main()
  {
  }
}
