/*
 * Breaks off when it collides with an object tagged Player. It can first call Death on the root's
 * random_twitches, then it destroys its own GameObject.
 */
using UnityEngine;
public class destroyable : MonoBehaviour
{
  public bool additionallyInformAScriptOfDeath = true;
  public Color defunctionalColor;
  public string scriptToDestroy = "random_twitches";
  public virtual void OnCollisionEnter(Collision other)
  {
    if (other.transform.tag == "Player")
      {
      Death();
      print("death");
      // Runs after Death. Destroy takes effect at the end of the frame, so the renderer can still
      // be used here.
      gameObject.renderer.material.color = defunctionalColor;
    }
  }
  public virtual void Death()
  {
    if (additionallyInformAScriptOfDeath)
      ((random_twitches)transform.root.GetComponent(typeof(random_twitches))).Death();
    Destroy(gameObject);
  }
  public virtual void Main()
  {
  }
}
