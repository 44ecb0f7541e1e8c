/*
 * Checks the two player torque scripts by feeding in keys or a trigger axis value and reading the
 * angular velocity or hinge motor targets they set.
 */
using UnityEngine;
using Xunit;

public class TorqueTests : Scene
{
    [Fact]
    public void J4_holding_Q_turns_the_body_one_way_and_E_the_other()
    {
        GameObject body = Body("torso", Vector3.zero);
        // Gravity is off so only the applied torque changes the spin.
        body.rigidbody.useGravity = false;
        var torque = Obj("player", Vector3.zero, typeof(torquePC)).GetComponent<torquePC>();
        torque.defParts = new[] { body.rigidbody };
        Device.Press(KeyCode.Q);
        Host.Frames(3);
        Assert.True(body.rigidbody.angularVelocity.z > 0f);
        Device.Release(KeyCode.Q);
        Device.Press(KeyCode.E);
        // E is held for six frames, twice as long as Q, so it can undo Q's spin and then turn the
        // body the other way.
        Host.Frames(6);
        Assert.True(body.rigidbody.angularVelocity.z < 0f);
    }

    [Fact]
    public void J4_the_triggers_drive_each_hinge_motor_of_p_and_pass_over_a_part_without_one()
    {
        var parts = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            parts[i] = Body("part" + i, new Vector3(2 * i, 0, 0)).transform;
            // Part 1 gets no hinge, so the script must pass over it.
            if (i != 1) parts[i].gameObject.AddComponent<HingeJoint>();
        }
        var roll = Obj("player", Vector3.zero, typeof(p)).GetComponent<p>();
        roll.bodyParts = parts;
        Device.SetAxis("Triggers", 0.5f);
        Host.Frame();
        // A trigger value of 0.5 gives motor targets of ±500, with the signs per index as
        // asserted.
        Assert.Equal(500f, roll.hjs[0].motor.targetVelocity);
        Assert.Equal(-500f, roll.hjs[3].motor.targetVelocity);
        Assert.Equal(500f, roll.hjs[4].motor.targetVelocity);
        Assert.Equal(-500f, roll.hjs[5].motor.targetVelocity);
    }
}
