/*
 * On a left click, turns the sword's right axis toward the mouse position in world space and sets
 * the sword's scale.
 */
using UnityEngine;
public class brandishSword : MonoBehaviour
{
  public bool brandishing;
  public bool startRollingBack;
  public float brandishQuick = 1f;
  public Transform sword;
  internal Vector3 mouseDirection;
  public virtual void Update()
  {
    if (Input.GetMouseButtonDown(0))
      {
      GetDirection();
      sword.right = mouseDirection;
      brandishing = true;
      // Lerp from zero toward 12 uses brandishQuick as t. A value of 1 gives a scale of 12, and
      // 0.5 gives 6.
      sword.localScale = Vector3.Lerp(Vector3.zero,new Vector3(12,12,12),brandishQuick);
    }
  }
  public virtual void BrandishSword()
  {
  }
  public virtual void GetDirection()
  {
    var mousePosition = Input.mousePosition;
    var worldPoint = Camera.main.ScreenToWorldPoint(mousePosition);
    var origin = transform.position;
    // Gives the origin the camera's depth so the z gap between them does not tilt the direction.
    origin.z = Camera.main.transform.position.z;
    mouseDirection = (worldPoint - origin).normalized;
    // The unit direction is doubled, so the debug ray is two units long.
    mouseDirection = Vector3.Scale(mouseDirection, new Vector3(2,2,2));
    // The drawn ray starts at z 0, not at the depth used to compute the direction.
    origin.z = 0;
    Debug.DrawRay(origin,mouseDirection,Color.yellow);
  }
  public virtual void Main()
  {
  }
}
