/*
 * While the chosen mouse button is held, pushes movingPart toward the mouse and counterPart the
 * opposite way. Update recomputes the direction from wzgledemTrans to the mouse every frame. It
 * sets togglee when the button is pressed and clears it when the button is released. FixedUpdate
 * then applies equal and opposite forces.
 */
using UnityEngine;
public class PartDraggingPackage : MonoBehaviour
{
  internal bool togglee;
  public int whichButtonTriggers;
  internal Vector3 personalSpaceUpTorso = new Vector3(-0.14f,0.26f,0);
  internal Vector3 calculatedSpecialPoint = Vector3.zero;
  public Transform wzgledemTrans;
  internal Vector3 movingDirection;
  public Rigidbody movingPart;
  public Rigidbody counterPart;
  public int movingStrength = 100;
  public float specialMultiplayer = 1f;
  public virtual void Update()
  {
    GetDirection();
    // whichButtonTriggers uses Unity's mouse button numbers: 0 is left, 1 is right and 2 is
    // middle.
    if (Input.GetMouseButtonDown(whichButtonTriggers))
      togglee = true;
    if (Input.GetMouseButtonUp(whichButtonTriggers))
      togglee = false;
  }
  public virtual void GetDirection()
  {
    var mousePosition = Input.mousePosition;
    var worldPoint = Camera.main.ScreenToWorldPoint(mousePosition);
    var origin = wzgledemTrans.position;
    origin.z = Camera.main.transform.position.z;
    movingDirection = (worldPoint - origin).normalized;
    // The unit direction is doubled. With movingStrength 100 and a multiplier of 1, each part gets
    // a force of magnitude 200.
    movingDirection = Vector3.Scale(movingDirection, new Vector3(2,2,2));
    origin.z = 0;
    Debug.DrawRay(origin,movingDirection,Color.yellow);
  }
  public virtual void FixedUpdate()
  {
    if (togglee)
      {
      movingPart.AddForce(movingStrength * movingDirection * specialMultiplayer);
      counterPart.AddForce(movingStrength * - (movingDirection) * specialMultiplayer);
    }
  }
  public virtual void Main()
  {
  }
}
