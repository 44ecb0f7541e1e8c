/*
 * Replaces this object with a random broken version when something enters its trigger. The mesh
 * collider is removed first, a random prefab from substitute is spawned in the same place turned
 * by a random quarter turn, and the original is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class Window_break : MonoBehaviour
{
    public Transform[] substitute;

    public virtual void MaterialBreak()
    {
        Vector3 pos = transform.position;
        MeshCollider colli = (MeshCollider)GetComponent(typeof(MeshCollider));
        Destroy(colli);
        // Requires a non-empty substitute array.
        Transform newSub = substitute[UnityEngine.Random.Range(0, substitute.Length)];
        // Range(1, 4) on ints yields 1 to 3, giving a 90, 180 or 270 degree turn about Z.
        Quaternion rotat = Quaternion.Euler(new Vector3(0, 0, UnityEngine.Random.Range(1, 4) * 90));
        Instantiate(newSub, pos, transform.rotation * rotat);
        Destroy(gameObject);
    }

    public new virtual void OnTriggerEnter()
    {
        MaterialBreak();
    }

    public new virtual void Main()
    {
    }
}
