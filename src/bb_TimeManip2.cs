/*
 * Keeps slow motion only while a key is down. Pressing F, left Shift, left Control or Caps Lock
 * sets the target scale to 0.1, and releasing any of them sets it back to 1. Each frame,
 * Time.timeScale is blended toward the target.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_TimeManip2 : MonoBehaviour
{
    private float targetLerp;

    public float timeLerp;

    public bb_TimeManip2()
    {
        this.targetLerp = 1f;
        this.timeLerp = 1f;
    }

    public virtual void Update()
    {
        this.LerpMethodStart();
        this.LerpMethodExecute();
    }

    public virtual void LerpMethodStart()
    {
        if ((Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.CapsLock)))
            this.targetLerp = 0.1f;
        else
            if (((Input.GetKeyUp(KeyCode.F) || Input.GetKeyUp(KeyCode.LeftShift)) || Input.GetKeyUp(KeyCode.LeftControl)) || Input.GetKeyUp(KeyCode.CapsLock))
            this.targetLerp = 1f;
    }

    public virtual void LerpMethodExecute()
    {
        // Exact float comparison; with timeLerp 1 the first blend lands on the target, and
        // blending then stops.
        if (Time.timeScale != this.targetLerp)
            Time.timeScale = Mathf.Lerp(Time.timeScale, this.targetLerp, this.timeLerp);
    }

    public virtual void Main()
    {
    }
}
