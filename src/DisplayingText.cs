/*
 * The per-frame update has no body, so this component has no effect.
 */
using UnityEngine;

[System.Serializable]
public class DisplayingText : MonoBehaviour
{
	public void Update()
	{
	}
}
