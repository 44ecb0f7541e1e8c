/*
 * On Return, makes the configurable joints on r1, r2 and r3 pull their bodies toward the poses of
 * m1, m2 and m3. For each joint, every positional and angular drive gets targetStrength as its
 * spring, then the target position and rotation are set from the pair's current poses. The three
 * blocks differ only in which pair they use.
 */
using UnityEngine;

// attach to yourself
[System.Serializable]
public class SuperScript_everythingCjeyed : MonoBehaviour {
	public Transform repeater;
	public Transform mover;
	public Transform m1;
	public Transform m2;
	public Transform m3;
	public Transform r1;
	public Transform r2;
	public Transform r3;

	public int targetStrength = 100;
	
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Return)) {
			var joint = r1.GetComponent<ConfigurableJoint>();
			
			// JointDrive is a struct, so each drive is copied, changed and assigned back;
			// assigning joint.xDrive.positionSpring directly would not compile.
			JointDrive drive = joint.xDrive; drive.positionSpring = targetStrength; joint.xDrive = drive;
			drive = joint.yDrive; drive.positionSpring = targetStrength; joint.yDrive = drive;		
			drive = joint.zDrive; drive.positionSpring = targetStrength; joint.zDrive = drive;
			
			drive = joint.angularXDrive; drive.positionSpring = targetStrength; joint.angularXDrive = drive;
			drive = joint.angularYZDrive; drive.positionSpring = targetStrength; joint.angularYZDrive = drive;
			// m1's position is put into r1's local space once per key press, so later motion of m1
			// is not followed until Return is pressed again.
			joint.targetPosition = r1.InverseTransformPoint(m1.position);
			// Relative rotation between m1 and r1; e.g. when both share the same rotation, the
			// product is identity.
			joint.targetRotation = Quaternion.Inverse(m1.rotation) * r1.rotation;
	
			var joint2 = r2.GetComponent<ConfigurableJoint> ();
			
			drive = joint2.xDrive; drive.positionSpring = targetStrength; joint2.xDrive = drive;
			drive = joint2.yDrive; drive.positionSpring = targetStrength; joint2.yDrive = drive;		
			drive = joint2.zDrive; drive.positionSpring = targetStrength; joint2.zDrive = drive;
			
			drive = joint2.angularXDrive; drive.positionSpring = targetStrength; joint2.angularXDrive = drive;
			drive = joint2.angularYZDrive; drive.positionSpring = targetStrength; joint2.angularYZDrive = drive;
			joint2.targetPosition = r2.InverseTransformPoint(m2.position);
			joint2.targetRotation = Quaternion.Inverse(m2.rotation) * r2.rotation;
			var joint3 = r3.GetComponent<ConfigurableJoint> ();
			

			drive = joint3.xDrive; drive.positionSpring = targetStrength; joint3.xDrive = drive;
			drive = joint3.yDrive; drive.positionSpring = targetStrength; joint3.yDrive = drive;		
			drive = joint3.zDrive; drive.positionSpring = targetStrength; joint3.zDrive = drive;
			
			drive = joint3.angularXDrive; drive.positionSpring = targetStrength; joint3.angularXDrive = drive;
			drive = joint3.angularYZDrive; drive.positionSpring = targetStrength; joint3.angularYZDrive = drive;
			joint3.targetPosition = r3.InverseTransformPoint(m3.position);
			joint3.targetRotation = Quaternion.Inverse(m3.rotation) * r3.rotation;
		}
	}
}
