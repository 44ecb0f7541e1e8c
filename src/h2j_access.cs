/*
 * Holds references to two hinge joints and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class h2j_access : MonoBehaviour {
	public HingeJoint hjX;
	public HingeJoint hjY;
}
