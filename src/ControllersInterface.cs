/*
 * Polls the first button of joystick 1 and joystick 2 each frame and prints a label when either is
 * pressed. Only ButtA and ButtA2 read input. The other button, stick and trigger methods for both
 * pads have empty bodies, and every method is virtual, so a subclass can override them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ControllersInterface : MonoBehaviour
{
    public virtual void Update()
    {
        // GetKeyDown is true only on the frame the button goes down, so holding it prints once.
        if (this.ButtA())
            print("buttA");
        if (this.ButtA2())
            print("buttA2");
    }

    public virtual bool ButtA()
        => Input.GetKeyDown(KeyCode.Joystick1Button0);

    public virtual void ButtX()
    {
    }

    public virtual void ButtY()
    {
    }

    public virtual void ButtB()
    {
    }

    public virtual void RB()
    {
    }

    public virtual void LB()
    {
    }

    public virtual void L()
    {
    }

    public virtual void R()
    {
    }

    public virtual void Triggers()
    {
    }

    public virtual bool ButtA2()
    => Input.GetKeyDown(KeyCode.Joystick2Button0);

    public virtual void ButtX2()
    {
    }

    public virtual void ButtY2()
    {
    }

    public virtual void ButtB2()
    {
    }

    public virtual void RB2()
    {
    }

    public virtual void LB2()
    {
    }

    public virtual void L2()
    {
    }

    public virtual void R2()
    {
    }

    public virtual void Triggers2()
    {
    }

    public virtual void Main()
    {
    }
}
