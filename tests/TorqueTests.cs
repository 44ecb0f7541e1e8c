using UnityEngine;
using Xunit;

public class TorqueTests : Scene
{
    [Fact]
    public void J4_holding_Q_turns_the_body_one_way_and_E_the_other()
    {
        GameObject body = Body("torso", Vector3.zero);
        body.rigidbody.useGravity = false;
        var torque = Obj("player", Vector3.zero, typeof(torquePC)).GetComponent<torquePC>();
        torque.defParts = new[] { body.rigidbody };
        Device.Press(KeyCode.Q);
        Host.Frames(3);
        Assert.True(body.rigidbody.angularVelocity.z > 0f);
        Device.Release(KeyCode.Q);
        Device.Press(KeyCode.E);
        Host.Frames(6);
        Assert.True(body.rigidbody.angularVelocity.z < 0f);
    }
}
