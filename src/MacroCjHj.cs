/*
 * Turns the direct children of ragdollRoot into one controllable pose rig. Start adds a Snapshot
 * and a TargetRotationCjHj component to each child. Each key then calls the same method by name on
 * every child's component: y and u call Savee and Restoree, i calls ReadAngle, o calls SetAngle
 * then StrengthOn, and p calls StrengthOff. The o key depends on an earlier i, because SetAngle
 * writes the wynik value that ReadAngle stores. Children that appear after Start receive no
 * components.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MacroCjHj : MonoBehaviour
{
    private int myPlayerMask;
    public Transform ragdollRoot;
    public UnityScript.Lang.Array rigidbodyDraggers;

    public MacroCjHj()
    {
        rigidbodyDraggers = new UnityScript.Lang.Array();
        myPlayerMask = 1048576;
    }

    public virtual void Start()
    {
        // Enumerating a Transform yields only its immediate children, so deeper bones get no
        // components.
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            UnityRuntimeServices.Invoke(((Component) child).gameObject, "AddComponent", new object[] {"Snapshot"},
                typeof (MonoBehaviour));
            UnityRuntimeServices.Invoke(((Component) child).gameObject, "AddComponent",
                new object[] {"TargetRotationCjHj"}, typeof (MonoBehaviour));
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("y"))
        {
            print("made a bookmark, input sequence started");
            SaveSnapshot();
        }

        if (Input.GetKeyDown("u"))
        {
            print("load snapshot");
            LoadSnapshot();
        }

        if (Input.GetKeyDown("i")) SavePosition();

        if (Input.GetKeyDown("o")) RestorePosition();

        if (Input.GetKeyDown("p")) Limp();
    }

    public virtual void SaveSnapshot()
    {
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            // The method is looked up by its string name at run time, so renaming Savee on
            // Snapshot breaks this only when the key is pressed.
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (Snapshot)}), "Savee", new object[0],
                typeof (MonoBehaviour));
        }
    }

    public virtual void LoadSnapshot()
    {
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (Snapshot)}), "Restoree", new object[0],
                typeof (MonoBehaviour));
        }
    }

    public virtual void SavePosition()
    {
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            // ReadAngle stores the current joint pose on each child for RestorePosition to use
            // later.
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (TargetRotationCjHj)}), "ReadAngle",
                new object[0], typeof (MonoBehaviour));
        }
    }

    public virtual void RestorePosition()
    {
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            // SetAngle runs before StrengthOn, so the spring engages toward the target that was
            // just set.
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (TargetRotationCjHj)}), "SetAngle",
                new object[0], typeof (MonoBehaviour));
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (TargetRotationCjHj)}), "StrengthOn",
                new object[0], typeof (MonoBehaviour));
        }
    }

    public virtual void Limp()
    {
        var enumerator = UnityRuntimeServices.GetEnumerator(ragdollRoot);
        while (enumerator.MoveNext())
        {
            var child = enumerator.Current;
            // StrengthOff zeroes the springs but keeps the targets, so a later o restores the same
            // stored pose.
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(child, "GetComponent", new object[] {typeof (TargetRotationCjHj)}), "StrengthOff",
                new object[0], typeof (MonoBehaviour));
        }
    }
}
