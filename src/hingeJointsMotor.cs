/*
 * Can be attached as a component but does no work, since its Update body is empty.
 */
using UnityEngine;

[System.Serializable]
public class hingeJointsMotor : MonoBehaviour {

	public void Update () {
	}
}
