/*
 * A button that reacts to any collision. It sinks by pressDistance along doMaszyny and shows
 * colorWorking for workingTime seconds. It then moves back and returns to colorIdle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TehButtons : MonoBehaviour
{
  public Color colorIdle;
  public Color colorWorking;
  public Vector3 doMaszyny = -Vector3.up;
  public float pressDistance = 0.2f;
  public float workingTime = 3f;
  public bool pressed;
  public virtual void Update()
  {
  }
  public virtual void OnCollisionEnter()
  {
    // The pressed flag stops overlapping collisions from starting a second press, so each downward
    // offset is matched by one upward offset.
    if (!pressed)
      StartCoroutine(ButtonPress());
  }
  public virtual IEnumerator ButtonPress()
  {
    pressed = true;
    gameObject.renderer.material.color = colorWorking;
    transform.position = transform.position + pressDistance * doMaszyny;
    yield return new WaitForSeconds(workingTime);
    pressed = false;
    gameObject.renderer.material.color = colorIdle;
    // Subtracts the same offset added above, so any movement made in between is kept.
    transform.position = transform.position - pressDistance * doMaszyny;
  }
  public virtual void Main()
  {
  }
}
