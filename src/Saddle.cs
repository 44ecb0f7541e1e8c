/*
 * Has no fields, and its Update does nothing.
 */
using System;

[Serializable]
public class Saddle : UnityEngine.MonoBehaviour
{
    public Saddle()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
