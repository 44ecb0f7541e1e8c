/*
 * Aims a spring-driven hinge at target. Start turns on the hinge spring and sets its strength and
 * damping. Each Update measures the angle from the right axis to the target direction and writes
 * it as the spring's target position.
 */
using UnityEngine;
public class hingeJointDroneScript : MonoBehaviour
{
  internal Vector3 startingPosition = Vector3.right;
  internal HingeJoint hj;
  public int setSpring = 200;
  public int setDamper = 20;
  public Transform target;
  internal Vector3 targetDirection;
  public float anglesDirectionDifference;
  public virtual void Start()
  {
    hj = (HingeJoint)GetComponent(typeof(HingeJoint));
    hj.useSpring = true;
    var springValue = setSpring;
    // JointSpring is a struct, so it is read, changed and written back.
    var springSettings = hj.spring;
    springSettings.spring = springValue;
    hj.spring = springSettings;
    var damperValue = setDamper;
    // Reads spring again after the assignment above, so the new spring value is kept when the
    // damper is written.
    var damperSettings = hj.spring;
    damperSettings.damper = damperValue;
    hj.spring = damperSettings;
  }
  public virtual void Update()
  {
    GetAim();
    DebugShowDirection();
    AssignHJTargetPosFromAngles();
  }
  public virtual void GetAim()
  {
    targetDirection = (target.position - transform.position).normalized;
    anglesDirectionDifference = Vector3.Angle(startingPosition,targetDirection);
    // Vector3.Angle is unsigned, from 0 to 180. A target below gets a negative angle, so straight
    // down gives -90.
    if (!(targetDirection.y >= 0))
      anglesDirectionDifference = -anglesDirectionDifference;
  }
  public virtual void AssignHJTargetPosFromAngles()
  {
    float targetAngle = anglesDirectionDifference;
    var springSettings = hj.spring;
    springSettings.targetPosition = targetAngle;
    hj.spring = springSettings;
  }
  public virtual void DebugShowDirection()
  {
    Debug.DrawRay(transform.position,targetDirection,Color.black);
  }
  public virtual void Main()
  {
  }
}
