/*
 * Reads the trigger axis every frame. On each physics step, it applies an impulse torque about
 * world Z to every rigidbody in defParts.
 */
using UnityEngine;
public class torqueXbox : MonoBehaviour
{
  public Rigidbody[] defParts;
  internal float wartoscTorque;
  public string nameTriggers = "Triggers";
  public int impulsiveStrength = -180;
  public virtual void Update()
  {
    Roll();
  }
  public virtual void Roll()
  {
    wartoscTorque = -Input.GetAxis(nameTriggers);
  }
  public virtual void FixedUpdate()
  {
    ActButtonMethod(defParts);
  }
  public virtual void ActButtonMethod(Rigidbody[] parts)
  {
    foreach (var part in parts)
      {
      // With an axis value of 0.5, the torque is -180 × -0.5 = 90. Impulse mode still applies it
      // on every FixedUpdate, not just once.
      part.rigidbody.AddTorque(Vector3.forward * impulsiveStrength * wartoscTorque, ForceMode.Impulse);
    }
  }
  public virtual void Main()
  {
  }
}
