/*
 * Applies a constant torque each frame to this object's rigidbody along the wokol axis, scaled by
 * str.
 */
using UnityEngine;
public class BodyRotation : MonoBehaviour
{
  public Vector3 wokol = Vector3.up;
  public int str = 100;
  public virtual void Update()
  {
    rigidbody.AddTorque(str * wokol);
  }
  public virtual void Main()
  {
  }
}
