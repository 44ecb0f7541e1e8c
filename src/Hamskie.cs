/*
 * V deactivates the target and its direct children, and B reactivates them. Deeper descendants are
 * not touched.
 */
using UnityEngine;

[System.Serializable]
public class Hamskie : MonoBehaviour 
{
	public Transform target;
	public void Update () 
	{
		if (Input.GetKeyDown(KeyCode.V))
		{
			target.gameObject.active = false;
			foreach (Transform child in target)
			{
				child.gameObject.active = false;
			}
		}
		if (Input.GetKeyDown(KeyCode.B))
		{
			target.gameObject.active = true;
			foreach (Transform child in target)
			{
				child.gameObject.active = true;
			}
		}
	}
}
