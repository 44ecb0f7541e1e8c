/*
 * Drives limb and body scripts with a simulated mouse, pad and keyboard, then checks the
 * velocities and poses that result. Cursor tests place a main camera; for the orthographic one, Px
 * turns world x and y on the plane z 0 into screen pixels so that the cursor lands over a chosen
 * point. Free bodies have gravity off, so any motion a test sees comes from the script under test.
 * Other tests build joints and markers and check the pose a script drives a limb to.
 */
using UnityEngine;
using Xunit;

public class J06_12LimbTests : Scene
{
    /// <summary>An orthographic main camera at z -10 (size 5): on the 1024x768 screen a world unit is 76.8 pixels from the centre.</summary>
    static void FlatCamera() { MainCamera(new Vector3(0, 0, -10)).orthographic = true; }
    /// <summary>
    /// For example, Px(0, 3) is (512, 614.4, 0), since 3 × 76.8 = 230.4 pixels above the centre at
    /// 384.
    /// </summary>
    static Vector3 Px(float x, float y) { return new Vector3(512 + x * 76.8f, 384 + y * 76.8f, 0); }

    static GameObject Free(string name, Vector3 at)
    {
        GameObject go = Body(name, at);
        go.rigidbody.useGravity = false;
        return go;
    }

    [Fact]
    public void J06_holding_the_right_mouse_drags_the_arm_toward_the_cursor_against_the_torso()
    {
        FlatCamera();
        GameObject torso = Free("torso", Vector3.zero), arm = Free("arm", new Vector3(1, 0, 0));
        var drag = Obj("player", Vector3.zero, typeof(armDragPC)).GetComponent<armDragPC>();
        drag.movingPart = arm.rigidbody; drag.counterPart = torso.rigidbody; drag.wzgledemTrans = torso.transform;
        // The cursor is straight above the torso but up and to the left of the arm at x 1. An arm
        // moving along +y with no x therefore shows the pull is aimed from wzgledemTrans, not from
        // the arm.
        Device.mousePosition = Px(0, 3);
        Device.SetMouseButton(1, true);
        Host.Frames(5);
        Assert.True(arm.rigidbody.velocity.y > 1f && Mathf.Abs(arm.rigidbody.velocity.x) < 0.01f);
        Assert.Equal(-arm.rigidbody.velocity.y, torso.rigidbody.velocity.y, 3);
        Device.SetMouseButton(1, false);
        // One frame lets the release take effect. The velocity is then sampled and must not
        // change, since there is no gravity and no further push.
        Host.Frame();
        Vector3 v = arm.rigidbody.velocity;
        Host.Frames(3);
        Assert.Equal(v, arm.rigidbody.velocity);
    }

    [Fact]
    public void J06_Jerk_throws_the_forearm_at_the_cursor_and_holds_the_torso_back_only_while_the_mouse_is_held()
    {
        FlatCamera();
        GameObject torso = Free("torso", Vector3.zero), forearm = Free("forearm", new Vector3(1, 0, 0));
        var jerk = Obj("player", Vector3.zero, typeof(Jerk)).GetComponent<Jerk>();
        jerk.przedramiona = new[] { forearm.rigidbody };
        jerk.focus = new Rigidbody[1];
        jerk.wzgledemTrans = torso.transform;
        Device.mousePosition = Px(3, 0);
        Host.Frames(5);
        Assert.Equal(Vector3.zero, torso.rigidbody.velocity);
        Device.SetMouseButton(0, true);
        Host.Frames(5);
        Assert.True(forearm.rigidbody.velocity.x > 0f && torso.rigidbody.velocity.x < 0f);
        Device.SetMouseButton(0, false);
        Host.Frame();
        // Sampled one frame after release: the torso keeps this velocity from then on, so the
        // holding-back push stops with the mouse.
        Vector3 held = torso.rigidbody.velocity;
        Host.Frames(5);
        Assert.Equal(held, torso.rigidbody.velocity);
    }

    [Fact]
    public void J07_holding_L_pushes_the_arm_along_the_left_stick_against_the_torso()
    {
        GameObject torso = Free("torso", Vector3.zero), arm = Free("arm", new Vector3(1, 0, 0));
        var drag = Obj("player", Vector3.zero, typeof(armDragPC1a)).GetComponent<armDragPC1a>();
        drag.movingPart = arm.rigidbody; drag.counterPart = torso.rigidbody; drag.wzgledemTrans = torso.transform;
        // No camera is set, because this push follows the left stick; with L not yet held, the arm
        // must stay still.
        Device.SetAxis("LAnalX", 1);
        Host.Frames(3);
        Assert.Equal(Vector3.zero, arm.rigidbody.velocity);
        Device.Press("L");
        Host.Frames(5);
        Assert.True(arm.rigidbody.velocity.x > 1f && torso.rigidbody.velocity.x < -1f);
    }

    [Fact]
    public void J10_a_left_click_jumps_the_body_toward_the_cursor()
    {
        FlatCamera();
        GameObject body = Free("body", Vector3.zero);
        body.AddComponent<Jump>();
        Device.mousePosition = Px(-2, 2);
        Host.Frame();
        Assert.Equal(Vector3.zero, body.rigidbody.velocity);
        Device.SetMouseButton(0, true);
        Host.Frames(2);
        // The jump aims at the cursor in the body's plane, with the whole impulse.
        Vector3 v = body.rigidbody.velocity;
        // The cursor at (-2, 2) is 45 degrees up and to the left, so the 15 splits into 15 / √2 ≈
        // 10.61 up and 10.61 left.
        Assert.Equal(15f / Mathf.Sqrt(2), v.y, 2);
        Assert.Equal(-v.x, v.y, 3);
        Assert.Equal(0f, v.z, 3);
        Device.SetMouseButton(0, false);
        Host.Frame();
        // Velocity and position are reset so the second jump starts from the origin. The cursor is
        // now 3 units away instead of 2.83, yet the speed is still 15.
        body.rigidbody.velocity = Vector3.zero;
        body.transform.position = Vector3.zero;
        Device.mousePosition = Px(3, 0);
        Device.SetMouseButton(0, true);
        Host.Frames(2);
        Assert.Equal(15f, body.rigidbody.velocity.x, 2);
        Assert.Equal(0f, body.rigidbody.velocity.z, 3);
    }

    [Fact]
    public void J11_a_right_drag_over_the_body_pushes_it_that_way_only_while_its_feet_touch_scenery()
    {
        FlatCamera();
        Floor().tag = "scenery";
        GameObject torso = Body("torso", new Vector3(0, 1.5f, 0));
        GameObject foot = Obj("foot", new Vector3(0, 0.5f, 0), typeof(BoxCollider));
        foot.transform.parent = torso.transform;
        var helper = Obj("helper", Vector3.zero, typeof(LineRenderer), typeof(HelperByAddingForces)).GetComponent<HelperByAddingForces>();
        helper.body = torso.transform; helper.feet = new[] { foot.transform };
        Host.Frames(3);
        // The test never adds ContactCheckers, so this also expects the helper to have put one on
        // the foot.
        Assert.True(foot.GetComponent<ContactCheckers>().touching);
        // The right button goes down over the torso at (0, 1.5) and comes up 3 units to the right,
        // which the line's second point is expected to show as x 3.
        Device.mousePosition = Px(0, 1.5f);
        Device.SetMouseButton(1, true);
        Host.Frame();
        Device.mousePosition = Px(3, 1.5f);
        Device.SetMouseButton(1, false);
        Host.Frames(10);
        Assert.True(torso.rigidbody.velocity.x > 1f);
        Assert.Equal(3f, helper.GetComponent<LineRenderer>().positions[1].x, 3);
        // Lifting the torso 5 units takes the foot off the floor. With no foot touching, the
        // sideways velocity must hold to four decimals.
        torso.transform.position += new Vector3(0, 5, 0);
        Host.Frame();
        Assert.False(foot.GetComponent<ContactCheckers>().touching);
        float vx = torso.rigidbody.velocity.x;
        Host.Frames(5);
        Assert.Equal(vx, torso.rigidbody.velocity.x, 4);
    }

    [Fact]
    public void J12_ButtonY_grabs_the_part_touched_while_held_and_a_second_press_drops_it()
    {
        GameObject hand = Body("hand", new Vector3(0, 2, 0));
        var grab = hand.AddComponent<g>();
        GameObject ledge = Obj("ledge", Vector3.zero, typeof(BoxCollider));
        Device.Press("ButtonY");
        Host.Frames(40);
        // Holding ButtonY for 40 frames, long enough for the hand to reach the ledge, must make no
        // joint; the joint is expected only after release.
        Assert.Null(hand.GetComponent<HingeJoint>());
        Device.Release("ButtonY");
        Host.Frame();
        var joint = hand.GetComponent<HingeJoint>();
        Assert.Same(ledge.rigidbody, joint.connectedBody);
        Assert.True(ledge.rigidbody.isKinematic);
        Device.Press("ButtonY");
        Host.Frame();
        Assert.Null(hand.GetComponent<HingeJoint>());
        Assert.Null(grab.grabbedPart);
    }

    [Fact]
    public void Camera_ray_through_the_cursor_skips_a_nearer_collider_outside_the_drag_layer()
    {
        MainCamera(new Vector3(0, 0, -10));
        GameObject torso = Free("torso", Vector3.zero), arm = Free("arm", new Vector3(1, 0, 0));
        GameObject frame = Obj("frame", new Vector3(0, 0, 2), typeof(BoxCollider)), wall = Obj("wall", new Vector3(0, 0, -2), typeof(BoxCollider));
        frame.transform.localScale = wall.transform.localScale = new Vector3(50, 50, 0.1f);
        frame.layer = 22;
        var drag = Obj("player", Vector3.zero, typeof(armDrag3d)).GetComponent<armDrag3d>();
        drag.movingPart = arm.rigidbody; drag.counterPart = torso.rigidbody; drag.wzgledemTrans = torso.transform; drag.invisibleFrame = frame.transform;
        // Perspective, 60 degrees high: the frame's point (0, 3, 2), 12 units deep, is 3 / 12 / tan 30 of the half height above the centre.
        Device.mousePosition = new Vector3(512, 384 + 384 * 0.25f / Mathf.Tan(30 * Mathf.Deg2Rad), 0);
        Device.SetMouseButton(1, true);
        Host.Frames(5);
        Vector3 v = arm.rigidbody.velocity;
        Assert.True(v.y > 1f && Mathf.Abs(v.x) < 0.01f);
        // The frame is 0.1 thick, so the ray meets its near face at z 1.95, 11.95 units from the
        // camera, at height 3 × 11.95 / 12 ≈ 2.99. Pushing from the torso at the origin toward
        // that point gives z / y ≈ 0.653. A hit on the wall at z -2 would give a negative z.
        Assert.Equal(1.95f / (3f * 11.95f / 12f), v.z / v.y, 3);
    }

    [Fact]
    public void Camera_click_drags_the_nearest_free_body_and_a_still_cursor_maps_back_onto_its_point()
    {
        GameObject cam = MainCamera(new Vector3(8, 0, -6)).gameObject;
        cam.transform.rotation = Quaternion.LookRotation(new Vector3(-8, 0, 6));
        // far lies on the same line from the camera as near, 15 units out against near's 10, so a
        // cursor near the centre can hit both and the nearer must be chosen.
        GameObject near = Free("near", Vector3.zero), far = Free("far", new Vector3(-4, 0, 3));
        var drag = Obj("interactor", Vector3.zero, typeof(DragByAddingForces)).GetComponent<DragByAddingForces>();
        drag.strengthModifier = 1000;
        Device.mousePosition = new Vector3(530, 400, 0);
        Device.SetMouseButton(0, true);
        Host.Frames(5);
        Assert.Same(near.rigidbody, drag.draggedBody);
        // With the cursor still, the grabbed point maps back onto itself, so the body must stay
        // nearly still.
        Assert.True(near.rigidbody.velocity.magnitude < 0.05f);
        Device.mousePosition = new Vector3(530, 500, 0);
        Host.Frames(5);
        Assert.True(near.rigidbody.velocity.y > 1f);
        Assert.Equal(Vector3.zero, far.rigidbody.velocity);
        // near is now kinematic, and the test expects a fresh click not to start a drag on it.
        near.rigidbody.isKinematic = true;
        Device.SetMouseButton(0, false);
        Host.Frame();
        Device.SetMouseButton(0, true);
        Host.Frame();
        Assert.False(drag.startDragging);
    }

    [Fact]
    public void J11_configurable_position_drives_hold_a_limb_at_the_stored_pose_until_released()
    {
        GameObject limb = Body("limb", Vector3.zero);
        limb.AddComponent<ConfigurableJoint>();
        var helper = limb.AddComponent<HelperSamRagdoll>();
        helper.source = Obj("pose", new Vector3(1, 2, 0)).transform;
        // n is down for one frame before m is held. The limb, which has gravity, must then be held
        // at (1, 2, 0), and after b it must drop below y 1 within 30 frames.
        Host.Frame();
        Device.Press("n");
        Host.Frame();
        Device.Release("n");
        Device.Press("m");
        Host.Frames(100);
        Assert.True((limb.transform.position - new Vector3(1, 2, 0)).magnitude < 0.05f);
        Device.Press("b");
        Host.Frames(30);
        Assert.True(limb.transform.position.y < 1f);
    }

    [Fact]
    public void J11_Return_drives_each_configurable_limb_onto_its_marker()
    {
        var driver = Obj("player", Vector3.zero, typeof(SuperScript_everythingCjeyed)).GetComponent<SuperScript_everythingCjeyed>();
        Transform[] limbs = new Transform[3], marks = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            limbs[i] = Free("limb" + i, new Vector3(4 + 2 * i, 1, 0)).transform;
            limbs[i].gameObject.AddComponent<ConfigurableJoint>();
            marks[i] = Obj("mark" + i, new Vector3(5 + 2 * i, 2, 0)).transform;
            // Each mark is one unit right of and above its limb and turned 30 degrees about z, so
            // both position and rotation must be driven, to 0.05 and 1 degree.
            marks[i].rotation = Quaternion.Euler(0, 0, 30);
        }
        driver.r1 = limbs[0]; driver.r2 = limbs[1]; driver.r3 = limbs[2];
        driver.m1 = marks[0]; driver.m2 = marks[1]; driver.m3 = marks[2];
        Host.Frame();
        Device.Press(KeyCode.Return);
        Host.Frames(150);
        for (int i = 0; i < 3; i++)
        {
            Assert.True((limbs[i].position - marks[i].position).magnitude < 0.05f);
            Assert.True(Quaternion.Angle(limbs[i].rotation, marks[i].rotation) < 1f);
        }
    }
}
