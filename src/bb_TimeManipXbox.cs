/*
 * Slows game time to 0.1 while joystick button 4 is held and brings it back toward 1 on release.
 */
using UnityEngine;
public class bb_TimeManipXbox : MonoBehaviour
{
  internal float targetLerp = 1f;
  public float timeLerp = 1f;
  public virtual void Update()
  {
    LerpMethodStart();
    LerpMethodExecute();
  }
  public virtual void LerpMethodStart()
  {
    if (Input.GetKeyDown(KeyCode.Joystick1Button4))
      targetLerp = 0.1f;
    else
      if (Input.GetKeyUp(KeyCode.Joystick1Button4))
        targetLerp = 1;
  }
  public virtual void LerpMethodExecute()
  {
    if (Time.timeScale != targetLerp)
      Time.timeScale = Mathf.Lerp(Time.timeScale, targetLerp, timeLerp);
  }
  public virtual void Main()
  {
  }
}
