/*
 * Adds a SaveVelocities component to each direct child of postacRoot. Pressing t starts saving, y
 * stops it, and u starts restoring. Each key calls the matching method by name on every child's
 * SaveVelocities component.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SuperScript_mirrorVelocities : MonoBehaviour
{
    public Transform postacRoot;

    public virtual void Start()
    {
        // Only immediate children are enumerated, and the key handlers depend on these components
        // having been added here.
        var i = UnityRuntimeServices.GetEnumerator(postacRoot);
        while (i.MoveNext())
        {
            var t = i.Current;
            ((Component) t).gameObject.AddComponent(typeof (SaveVelocities));
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("t"))
        {
            print("save");
            StartSaving();
        }

        // MacroCjHj also reacts to y and u, so both run on the same press when both components are
        // active.
        if (Input.GetKeyDown("y")) StopSaving();

        if (Input.GetKeyDown("u")) StartRestoring();
    }

    public virtual void StartSaving()
    {
        var i = UnityRuntimeServices.GetEnumerator(postacRoot);
        while (i.MoveNext())
        {
            var t = i.Current;
            // GetComponent and the method call both resolve at run time, so a missing or renamed
            // StartSaving shows up only when the key is pressed.
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(t, "GetComponent", new object[] {typeof (SaveVelocities)}),
                "StartSaving", new object[0], typeof (MonoBehaviour));
        }
    }

    public virtual void StopSaving()
    {
        var i = UnityRuntimeServices.GetEnumerator(postacRoot);
        while (i.MoveNext())
        {
            var t = i.Current;
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(t, "GetComponent", new object[] {typeof (SaveVelocities)}),
                "StopSaving", new object[0], typeof (MonoBehaviour));
        }
    }

    public virtual void StartRestoring()
    {
        var i = UnityRuntimeServices.GetEnumerator(postacRoot);
        while (i.MoveNext())
        {
            var t = i.Current;
            UnityRuntimeServices.Invoke(RuntimeServices.Invoke(t, "GetComponent", new object[] {typeof (SaveVelocities)}),
                "StartRestoring", new object[0], typeof (MonoBehaviour));
        }
    }
}
