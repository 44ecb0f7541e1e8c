/*
 * Pulls this rigidbody toward target. Update recomputes the offset to the target, and FixedUpdate
 * applies it times flyStrength. Timer prints switchTimer once every delayy seconds.
 */
using UnityEngine;
public class ch : MonoBehaviour
{
  public Transform target;
  internal Vector3 targetDirection;
  public int flyStrength = 10;
  public float nextOne;
  public float delayy = 20f;
  internal bool switchTimer = true;
  public virtual void GetDirection()
  {
    // The offset is not normalized, so the pull grows with distance. At 3 units away with
    // flyStrength 10, the force is 30.
    targetDirection = -(transform.position - target.position);
  }
  public virtual void Update()
  {
    Timer();
    if (switchTimer)
      GetDirection();
  }
  public virtual void FixedUpdate()
  {
    if (switchTimer)
      rigidbody.AddForce(targetDirection * flyStrength);
  }
  public virtual void Timer()
  {
    if (nextOne <= Time.time)
      {
      nextOne = Time.time + delayy;
      print(switchTimer);
    }
  }
  public virtual void Main()
  {
  }
}
