/*
 * Stiffens four leg hinge joints while S is held. On press, each joint's spring drives it toward
 * its upper limit, and on release the springs are switched off and zeroed. Start must find a
 * HingeJoint on each of tigh1, tigh2, shin1 and shin2 before Update can use them.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript;
using UnityScript.Lang;
[Serializable]
public class PostureControlAgain : MonoBehaviour
{
public Transform tigh1;

public Transform tigh2;

public Transform shin1;

public Transform shin2;

private HingeJoint hj1;

private HingeJoint hj2;

private HingeJoint hj3;

private HingeJoint hj4;

public int strength = 200;

public int damper = 20;

public void Start (
)
{
hj1 = ((HingeJoint)(tigh1.GetComponent(typeof(HingeJoint))));
hj2 = ((HingeJoint)(tigh2.GetComponent(typeof(HingeJoint))));
hj3 = ((HingeJoint)(shin1.GetComponent(typeof(HingeJoint))));
hj4 = ((HingeJoint)(shin2.GetComponent(typeof(HingeJoint))));
}

public void Update (
)
{
// GetKeyDown fires only on the press frame, so the spring settings are written once and then
// persist while the key stays down.
if (Input.GetKeyDown(KeyCode.S)) {
hj1.useSpring = true;
hj2.useSpring = true;
hj3.useSpring = true;
hj4.useSpring = true;
// JointSpring is a struct, so each one is copied, edited and assigned back; editing the copy alone
// would not change the joint.
JointSpring spring1 = hj1.spring;
spring1.spring = strength;
spring1.damper = damper;
spring1.targetPosition = hj1.limits.max;
hj1.spring = spring1;
JointSpring spring2 = hj2.spring;
spring2.spring = strength;
spring2.damper = damper;
spring2.targetPosition = hj2.limits.max;
hj2.spring = spring2;
JointSpring spring3 = hj3.spring;
spring3.spring = strength;
spring3.damper = damper;
spring3.targetPosition = hj3.limits.max;
hj3.spring = spring3;
JointSpring spring4 = hj4.spring;
spring4.spring = strength;
spring4.damper = damper;
spring4.targetPosition = hj4.limits.max;
hj4.spring = spring4;
} else {
if (Input.GetKeyUp(KeyCode.S)) {
hj1.useSpring = false;
hj2.useSpring = false;
hj3.useSpring = false;
hj4.useSpring = false;
JointSpring spring1 = hj1.spring;
spring1.spring = 0;
spring1.damper = 0;
hj1.spring = spring1;
JointSpring spring2 = hj2.spring;
spring2.spring = 0;
spring2.damper = 0;
hj2.spring = spring2;
JointSpring spring3 = hj3.spring;
spring3.spring = 0;
spring3.damper = 0;
hj3.spring = spring3;
JointSpring spring4 = hj4.spring;
spring4.spring = 0;
spring4.damper = 0;
hj4.spring = spring4;
}
}
}

public void Main ()
{
}
}
