/*
 * On network instantiation, handles the owning instance and remote copies differently. On the
 * owner, it searches grandchildren for one named "TORSO_up" and hands it to the main camera's
 * KameraFollow, so the camera follows the local player's torso. On other peers, it finds direct
 * children named "Ragdoll 2d PC" and destroys their Cube2dRagDollPC, armDragPC and torquePC
 * components, so local input does not drive remote copies. Only direct children and grandchildren
 * are searched.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class j : MonoBehaviour
{
    public j()
    {
    }

    public virtual void OnNetworkInstantiate(NetworkMessageInfo info)
    {
        IEnumerator enumerator;
        if (this.networkView.isMine)
        {
            enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
            while (enumerator.MoveNext())
            {
                object child;
                IEnumerator grandChildEnumerator;
                child = enumerator.Current;
                // Enumerates each child's own children through a late-bound transform lookup.
                grandChildEnumerator = UnityRuntimeServices.GetEnumerator(UnityRuntimeServices.GetProperty(child, "transform"));
                UnityRuntimeServices.Update(enumerator, child);
                while (grandChildEnumerator.MoveNext())
                {
                    object grandChild;
                    grandChild = grandChildEnumerator.Current;
                    // Names must match exactly. If several grandchildren match, the last one
                    // assigned is the one the camera watches.
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(grandChild, "name"), "TORSO_up"))
                    {
                        // Requires the main camera to carry a KameraFollow component.
                        KameraFollow kameraFollow = ((KameraFollow)(Camera.main.GetComponent(typeof(KameraFollow))));
                        object watched;
                        watched = grandChild;
                        watched = Boo.Lang.Runtime.RuntimeServices.Coerce(watched, typeof(Transform));
                        kameraFollow.watched = ((Transform)watched);
                        UnityRuntimeServices.Update(grandChildEnumerator, grandChild);
                    }
                }
            }
        }
        else
        {
            enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
            while (enumerator.MoveNext())
            {
                object child;
                child = enumerator.Current;
                // Only children with exactly this name have their control scripts removed.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(child, "name"), "Ragdoll 2d PC"))
                {
                    object ragdollScript;
                    object armDragScript;
                    object torqueScript;
                    ragdollScript = Boo.Lang.Runtime.RuntimeServices.Invoke(child, "GetComponent", new object[]{ typeof(Cube2dRagDollPC) });
                    ragdollScript = Boo.Lang.Runtime.RuntimeServices.Coerce(ragdollScript, typeof(UnityEngine.Object));
                    // Object.Destroy removes the component after the current frame's update, not
                    // immediately.
                    UnityEngine.Object.Destroy(((UnityEngine.Object)ragdollScript));
                    UnityRuntimeServices.Update(enumerator, child);
                    armDragScript = Boo.Lang.Runtime.RuntimeServices.Invoke(child, "GetComponent", new object[]{ typeof(armDragPC) });
                    armDragScript = Boo.Lang.Runtime.RuntimeServices.Coerce(armDragScript, typeof(UnityEngine.Object));
                    UnityEngine.Object.Destroy(((UnityEngine.Object)armDragScript));
                    UnityRuntimeServices.Update(enumerator, child);
                    torqueScript = Boo.Lang.Runtime.RuntimeServices.Invoke(child, "GetComponent", new object[]{ typeof(torquePC) });
                    torqueScript = Boo.Lang.Runtime.RuntimeServices.Coerce(torqueScript, typeof(UnityEngine.Object));
                    UnityEngine.Object.Destroy(((UnityEngine.Object)torqueScript));
                    UnityRuntimeServices.Update(enumerator, child);
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
