using System;
using UnityEngine;
using Xunit;

// Every test builds its own scene in the one engine stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a level would hold them; each test starts from an empty scene.</summary>
public abstract class Scene : IDisposable
{
    protected Scene() { Host.Reset(); }
    public void Dispose() { Assert.Empty(Host.Exceptions); }

    protected static InputDevice Device { get { return Input.device; } }

    protected static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A prefab asset with the given components: out of the scene until Instantiate copies it.</summary>
    protected static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Host.Prefab(new GameObject(name));
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A unit cube with a box collider and a rigidbody.</summary>
    protected static GameObject Body(string name, Vector3 position, Transform parent = null)
    {
        GameObject go = Obj(name, position, typeof(BoxCollider), typeof(Rigidbody));
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    protected static GameObject Floor(float y = 0f)
    {
        GameObject go = Obj("Floor", new Vector3(0, y - 0.5f, 0), typeof(BoxCollider));
        go.transform.localScale = new Vector3(100, 1, 100);
        return go;
    }

    protected static Camera MainCamera(Vector3 position)
    {
        GameObject go = Obj("Main Camera", position, typeof(Camera));
        go.tag = "MainCamera";
        return go.GetComponent<Camera>();
    }
}
