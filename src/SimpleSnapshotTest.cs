/*
 * Lets Snapshot components under ultraParent be tested by hand. Start can attach one to each
 * direct child, then S saves every child's pose and velocities and R restores them.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleSnapshotTest : MonoBehaviour
{
    public bool ifSnapshotScriptsAreNeededToBeAdded;
    public Transform ultraParent;
    
    public virtual void Start()
    {
        if (ifSnapshotScriptsAreNeededToBeAdded)
        {
            // Iterating a Transform yields only its direct children, so grandchildren get no
            // Snapshot.
            foreach (var x in ultraParent)
            {
                (x as Transform).gameObject.AddComponent("Snapshot");
            }
        }
    }
    
    public virtual void Update()
    {
        if (Input.GetKeyDown("s"))
        {
            foreach (var x in ultraParent)
            {
                var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
                // Children without a Snapshot return null and are skipped.
                if (snapshot)
                {
                    snapshot.Savee();
                }
            }
        }
        
        if (Input.GetKeyDown("r"))
        {
            foreach (var x in ultraParent)
            {
                var snapshot = (x as Transform).GetComponent(typeof(Snapshot)) as Snapshot;
                if (snapshot)
                {
                    snapshot.Restoree();
                }
            }
        }
    }
}
