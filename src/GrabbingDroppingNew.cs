/*
 * A component whose Update and Main are empty, so it adds no behaviour.
 */
using UnityEngine;
public class GrabbingDroppingNew : MonoBehaviour
{
  public virtual void Update()
  {
  }
  public virtual void Main()
  {
  }
}
