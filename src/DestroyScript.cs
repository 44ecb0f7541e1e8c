/*
 * When a body tagged Player collides with this part, it tells the random_twitches component on the
 * root to die, removes this component so the collision only counts once, and tints the part with
 * defunctionalColor.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DestroyScript : MonoBehaviour
{
    public virtual void Main()
    {
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision other)
    {
        if (other.transform.tag == "Player")
        {
            this.Death();
            UnityEngine.MonoBehaviour.print("death");
            this.renderer.material.color = this.defunctionalColor;
        }
    }

    public virtual void Death()
    {
        ((random_twitches) this.transform.root.GetComponent(typeof(random_twitches))).Death();
        // Destroy waits until the end of the frame, so the print and tint in OnCollisionEnter
        // still run after this call.
        UnityEngine.Object.Destroy(this);
    }

    public DestroyScript()
    {
        this.scriptToDestroy = "random_twitches";
    }

    public UnityEngine.Color defunctionalColor;
    public string scriptToDestroy;
}
