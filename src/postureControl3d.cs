/*
 * While the s key is held, it drives the hinge joints on both shins toward their upper limit,
 * using a spring with the set strength and damper. On release it turns the springs off, zeroes
 * them, and gives udo1 a twist about its local z axis. Start must find a HingeJoint on each shin
 * before Update runs.
 */
using UnityEngine;

[System.Serializable]
public class postureControl3d : MonoBehaviour {
public Transform shin1;
public Transform shin2;
public Rigidbody udo1;
public Rigidbody udo2;
private HingeJoint hj3;
private HingeJoint hj4;
public int strength = 200;
public int damper = 20;

public void Start()
{
hj3 = shin1.GetComponent(typeof(HingeJoint)) as HingeJoint;
hj4 = shin2.GetComponent(typeof(HingeJoint)) as HingeJoint;
}

public void Update () 
{
if(Input.GetKeyDown("s"))
{
hj3.useSpring = true;
hj4.useSpring = true;
// JointSpring is a struct, so it is copied, edited and then assigned back. Editing the copy alone
// would leave the joint unchanged.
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
}
else if (Input.GetKeyUp("s"))
{
hj3.useSpring = false;
hj4.useSpring = false;
JointSpring spring3 = hj3.spring;
spring3.spring = 0;
spring3.damper = 0;
hj3.spring = spring3;

JointSpring spring4 = hj4.spring;
spring4.spring = 0;
spring4.damper = 0;
hj4.spring = spring4;
// The torque is applied once, in the frame the key is released, with a magnitude of 100 in the
// default force mode.
udo1.AddRelativeTorque(Vector3.forward * 100);
}
}
}
