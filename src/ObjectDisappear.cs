/*
 * Destroys its game object delay seconds after Start begins waiting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObjectDisappear : MonoBehaviour
{
    public float delay = 3f;    //disappearance delay

    public IEnumerator Start ()
    {
        yield return new WaitForSeconds(delay);

        Destroy (gameObject);
    }
}
