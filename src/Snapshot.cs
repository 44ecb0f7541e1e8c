/*
 * Keeps one rigidbody's position, rotation, velocity and angular velocity, and writes them back
 * either all together, as pose only, or as velocities only. Savee must run first, or the restores
 * apply whatever values the fields already hold.
 */
using System;
using UnityEngine;

[Serializable]
public class Snapshot : MonoBehaviour
{
    public Vector3 trPosition;
    public Quaternion quatRotation;
    
    public Vector3 velocity;
    public Vector3 angVelocity;
    
    
    public virtual void Savee()
    {
        trPosition = transform.position;
        quatRotation = transform.rotation;
        
        velocity = rigidbody.velocity;
        angVelocity = rigidbody.angularVelocity;
    }
    
    public virtual void Restoree()
    {
        rigidbody.position = trPosition;
        rigidbody.rotation = quatRotation;
        
        // Velocities are written back only when the body is not kinematic.
        if (!rigidbody.isKinematic)
        {       
            rigidbody.velocity = velocity;
            rigidbody.angularVelocity = angVelocity;
        }
    }
    
    public virtual void RestoreTr()
    {
        rigidbody.position = trPosition;
        rigidbody.rotation = quatRotation;
    }
    
    public virtual void RestoreRb()
    {
        rigidbody.velocity = velocity;
        rigidbody.angularVelocity = angVelocity;
    }
}
