/*
 * Moves one rigidbody with a gamepad stick and pushes counterPart the opposite way, with a
 * strength that shrinks as the two parts separate. Update reads the axes named by nameX and nameY
 * and recomputes specialMultiplayer from the distance. FixedUpdate applies the forces. Pressing R
 * swaps movingPart and alternativeMovingPart.
 */
using UnityEngine;
public class armDragXbox : MonoBehaviour
{
  public bool fix = true;
  public float maxx = 2.3f;
  public float specialMultiplayer = 1f;
  public Rigidbody movingPart;
  public Rigidbody alternativeMovingPart;
  public Rigidbody counterPart;
  public Transform wzgledemTrans;
  public string nameX = "RAnalX";
  public string nameY = "RAnalY";
  internal bool togglee;
  internal Vector3 movingDirection;
  public int movingStrength = 100;
  public virtual void Update()
  {
    // togglee starts false, so input and the distance check begin on the second Update, and the
    // forces begin after that.
    if (togglee)
    {
      GetDirection();
      CheckerIfNotTooFar();
    }
    togglee = true;
    if (Input.GetKeyDown(KeyCode.R))
    {
      Rigidbody temp = alternativeMovingPart;
      alternativeMovingPart = movingPart;
      movingPart = temp;
    }
  }
  public virtual void CheckerIfNotTooFar()
  {
    var distance = (movingPart.transform.position - counterPart.transform.position).magnitude;
    // With maxx 2.3 and the parts 1.3 apart, the multiplier is 1. Beyond 2.3 it turns negative and
    // the forces reverse.
    specialMultiplayer = maxx - distance;
  }
  public virtual void FixedUpdate()
  {
    if (togglee)
      SlightDrag();
  }
  public virtual void GetDirection()
  {
    movingDirection = new Vector3(Input.GetAxis(nameX), Input.GetAxis(nameY), 0);
    // Doubles the stick input, so full deflection on one axis gives length 2.
    movingDirection = Vector3.Scale(movingDirection, new Vector3(2, 2, 2));
  }
  public virtual void SlightDrag()
  {
    movingPart.rigidbody.AddForce(movingStrength * movingDirection * specialMultiplayer);
    // When fix is off, only movingPart is pushed.
    if (fix)
      counterPart.rigidbody.AddForce(movingStrength * - (movingDirection) * specialMultiplayer);
  }
  public virtual void Main()
  {
  }
}
