/*
 * Toggles slow motion on F, left Shift, left Control or Caps Lock, blending Time.timeScale toward
 * 0.1 or back to 1 over frames until it reaches the target.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bb_TimeManip : MonoBehaviour
{
    private bool execute;

    private bool slowMo;

    private float targetLerp;

    public float timeLerp;

    public bb_TimeManip()
        => this.timeLerp = 1f;

    public virtual void Update()
    {
        this.LerpMethodStart();
        this.LerpMethodExecute();
    }

    public virtual void LerpMethodStart()
    {
        if ((Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.CapsLock)))
        {
            this.slowMo = !this.slowMo;
            if (this.slowMo)
                this.targetLerp = 0.1f;
            else
                this.targetLerp = 1f;
            this.execute = true;
        }
    }

    public virtual void LerpMethodExecute()
    {
        if (this.execute)
        {
            // timeLerp is the blend fraction per frame: at the default 1 the scale jumps straight
            // to the target; at 0.5, going from 1 toward 0.1 gives 0.55, then 0.325.
            Time.timeScale = Mathf.Lerp(Time.timeScale, this.targetLerp, this.timeLerp);
            // Blending stops once the scale reaches or passes the target from the side it moves
            // toward.
            if ((this.slowMo && !(Time.timeScale > this.targetLerp)))
                this.execute = false;
            else
                if (!this.slowMo && !(Time.timeScale < this.targetLerp))
                    this.execute = false;
        }
    }

    public virtual void Main()
    {
    }
}
