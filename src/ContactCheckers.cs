/*
 * Sets touching while this object's collider is against one tagged with sceneryTag, for other
 * scripts to poll.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ContactCheckers : MonoBehaviour
{
    public string sceneryTag = "scenery";

    public bool touching;

    public new virtual void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == sceneryTag) touching = true;
    }

    public new virtual void OnCollisionExit(Collision other)
    {
        // Leaving one scenery collider clears the flag even if another is still in contact.
        if (other.collider.tag == sceneryTag) touching = false;
    }

    public new virtual void Main()
    {
    }
}
