/*
 * Checks time scaling and pause, macro recording and replay of dragged or moved ragdoll parts,
 * joint angle restore, and pose save and restore across named limbs. Tap, Drag and Dragger hold
 * the input and prefab setup shared by these tests, and Character builds a full limb set with
 * reversed idents.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J21_23TimeTests : Scene
{
    /// <summary>
    /// The key is released without another frame, so the component sees the release on the next
    /// frame the test runs.
    /// </summary>
    static void Tap(string key) { Device.Press(key); Host.Frame(); Device.Release(key); }

    /// <summary>A rigidbody dragger prefab as a level holds it: a kinematic body with a spring joint and its script.</summary>
    static Transform Dragger(System.Type script)
    {
        // The dragger prefab sits at y -50, away from every test body, and is kinematic so it does
        // not fall.
        GameObject p = Obj("dragger", new Vector3(0, -50, 0), typeof(Rigidbody), typeof(SpringJoint), script);
        p.rigidbody.isKinematic = true;
        return p.transform;
    }

    /// <summary>
    /// Converts the world start point to screen coordinates through the camera. The button is then
    /// held while the mouse moves by step each frame, using the given frame time. Release happens
    /// on one more frame.
    /// </summary>
    static void Drag(Camera cam, Vector3 from, Vector3 step, int frames, float dt = 0.02f)
    {
        Device.mousePosition = cam.WorldToScreenPoint(from);
        Device.SetMouseButton(0, true); Host.Frame(dt);
        for (int i = 0; i < frames; i++) { Device.mousePosition += step; Host.Frame(dt); }
        Device.SetMouseButton(0, false); Host.Frame(dt);
    }

    [Fact]
    public void J21_RB_toggles_slow_motion_that_slows_physics_tenfold()
    {
        GameObject crate = Body("crate", new Vector3(0, 50, 0));
        Obj("time", Vector3.zero, typeof(TimeManip));
        Host.Frame();
        Tap("RB");
        // The first RB tap sets the time scale to 0.1, and the second tap restores 1.
        Assert.Equal(0.1f, Time.timeScale, 4);
        float v = crate.rigidbody.velocity.y;
        Host.Frames(50);
        // At one tenth speed, the falling crate must gain only between 0.75 and 1.2 of downward
        // speed over 50 frames.
        Assert.InRange(crate.rigidbody.velocity.y - v, -1.2f, -0.75f);
        Tap("RB");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J21_C_pauses_physics_and_resumes_and_triggers_map_to_a_scale_past_their_dead_zone()
    {
        GameObject crate = Body("crate", new Vector3(0, 50, 0));
        Obj("pause", Vector3.zero, typeof(prawdziwaPauza));
        var time = Obj("time", Vector3.zero, typeof(TimeManip)).GetComponent<TimeManip>();
        time.triggersMethod = true;
        Host.Frame();
        // With time scale 0 the crate must not move at all over 20 frames.
        Tap("c");
        Assert.Equal(0f, Time.timeScale);
        Vector3 at = crate.transform.position;
        Host.Frames(20);
        Assert.Equal(at, crate.transform.position);
        // A trigger value of 0.05 lies inside the dead zone, so the scale stays 0. Full trigger
        // one way gives 0.1 and full trigger the other way gives 1.1.
        Device.SetAxis("Triggers", 0.05f); Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        Device.SetAxis("Triggers", 1f); Host.Frame();
        Assert.Equal(0.1f, Time.timeScale, 4);
        Device.SetAxis("Triggers", -1f); Host.Frame();
        Assert.Equal(1.1f, Time.timeScale, 4);
        Host.Frames(5);
        Assert.True(crate.transform.position.y < at.y);
    }

    [Fact]
    public void J22_a_recorded_drag_is_replayed_from_the_snapshot()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        var doll = new GameObject("doll");
        GameObject arm = Body("arm", Vector3.zero, doll.transform);
        arm.rigidbody.useGravity = false;
        arm.rigidbody.drag = 5;
        var macro = Obj("Steering", Vector3.zero, typeof(MacroFUF1)).GetComponent<MacroFUF1>();
        macro.ragdollRoot = doll.transform;
        // The test passes its own dragger prefab with RBDFUF, so the macro creates draggers during
        // the drag.
        macro.prefabRBD = Dragger(typeof(RBDFUF));
        Host.Frame();
        // Tapping u starts recording. The arm is then dragged 20 steps of 10 pixels along screen
        // x, and drag 5 slows it afterwards.
        Tap("u");
        Drag(cam, Vector3.zero, new Vector3(10, 0, 0), 20);
        Host.Frames(20);
        Vector3 dragged = arm.transform.position;
        Assert.True(dragged.x > 1f);
        // Tapping i must snap the arm back to the origin. Tapping o must replay the drag so that
        // after 41 frames the arm is within 0.001 of where the drag left it.
        Tap("i");
        Assert.Equal(Vector3.zero, arm.transform.position);
        Tap("o");
        Host.Frames(41);
        Assert.True(Vector3.Distance(dragged, arm.transform.position) < 0.001f);
    }

    [Fact]
    public void J22_Macro_records_in_its_input_period_replays_in_play_and_destroys_its_draggers()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        var world = new GameObject("world");
        GameObject box = Body("box", Vector3.zero, world.transform);
        Floor(-0.5f);
        var macro = Obj("Steering", Vector3.zero, typeof(Macro)).GetComponent<Macro>();
        macro.ultraParent = world.transform;
        macro.prefabRigidbodyDragger = Dragger(typeof(RigidbodyDragger));
        macro.recordingTexture = new Texture2D { name = "rec" };
        Host.Frame(0.1f);
        // During the input period the box is held kinematic while the drag is recorded.
        Assert.True(box.rigidbody.isKinematic);
        Drag(cam, Vector3.zero, new Vector3(10, 0, 0), 10, 0.1f);
        var dragger = (Transform)macro.rigidbodyDraggers[0];
        var path = dragger.GetComponent<RigidbodyDragger>().savingArray;
        // At the end of recording the dragger must sit on the last saved path point, while the
        // "rec" texture is on screen.
        Assert.Equal((Vector3)path[path.Count - 1], dragger.position);
        Assert.Contains(GUI.shown, g => g.text == "rec");
        while (GUI.shown.Any(g => g.text == "rec")) Host.Frame(0.1f);
        Assert.Equal((Vector3)path[0], dragger.position);
        // In play the box is dynamic again and follows the replayed drag.
        Host.Frames(20, 0.1f);
        Assert.True(box.transform.position.x > 1f);
        // After the replay the box must be kinematic again, the dragger destroyed, the list
        // emptied and "rec" shown once more.
        Host.Frames(31, 0.1f);
        Assert.True(box.rigidbody.isKinematic);
        Assert.False(dragger.gameObject);
        Assert.Empty(macro.rigidbodyDraggers);
        Assert.Contains(GUI.shown, g => g.text == "rec");
    }

    [Fact]
    public void J22_a_kinematic_body_replays_the_motion_it_was_moved_through()
    {
        var doll = new GameObject("doll");
        GameObject hand = Body("hand", new Vector3(0, 5, 0), doll.transform);
        hand.rigidbody.isKinematic = true;
        hand.rigidbody.useGravity = false;
        Obj("mirror", Vector3.zero, typeof(SuperScript_mirrorVelocitiesKinematic))
            .GetComponent<SuperScript_mirrorVelocitiesKinematic>().postacRoot = doll.transform;
        Host.Frame();
        // Tapping t starts capture and the hand is moved by hand ten times by 0.1. Tapping y stops
        // capture and u replays it. After 12 frames the hand must be dynamic and within 0.01 of
        // where it ended.
        Tap("t");
        for (int i = 0; i < 10; i++) { hand.transform.position += new Vector3(0.1f, 0, 0); Host.Frame(); }
        Tap("y");
        Vector3 end = hand.transform.position;
        Tap("u");
        Host.Frames(12);
        Assert.False(hand.rigidbody.isKinematic);
        Assert.True(Vector3.Distance(end, hand.transform.position) < 0.01f);
    }

    [Fact]
    public void J22_MacroCjHj_puts_hinge_and_configurable_limbs_back_at_the_angles_it_read()
    {
        var doll = new GameObject("doll");
        GameObject torso = Body("torso", new Vector3(0, 10, 0), doll.transform);
        torso.rigidbody.isKinematic = true;
        GameObject arm = Body("arm", new Vector3(2, 10, 0), doll.transform);
        var hinge = arm.AddComponent<HingeJoint>();
        hinge.connectedBody = torso.rigidbody; hinge.axis = Vector3.forward; hinge.useSpring = true;
        GameObject leg = Body("leg", new Vector3(0, 8, 0), doll.transform);
        leg.AddComponent<ConfigurableJoint>().connectedBody = torso.rigidbody;
        arm.rigidbody.useGravity = leg.rigidbody.useGravity = false;
        Obj("macro", Vector3.zero, typeof(MacroCjHj)).GetComponent<MacroCjHj>().ragdollRoot = doll.transform;
        Host.Frame();
        arm.transform.rotation = Quaternion.Euler(0, 0, 30);
        leg.transform.rotation = Quaternion.Euler(0, 0, 40);
        // Tapping i reads the 30 and 40 degree angles. The limbs are then turned away, and after o
        // and 60 frames they must be back at the read angles. Tapping p must zero the hinge
        // spring.
        Tap("i");
        arm.transform.rotation = Quaternion.Euler(0, 0, -20);
        leg.transform.rotation = Quaternion.Euler(0, 0, -10);
        Tap("o");
        Host.Frames(60);
        Assert.Equal(30f, arm.transform.eulerAngles.z, 0);
        Assert.Equal(40f, leg.transform.eulerAngles.z, 0);
        Tap("p");
        Assert.Equal(0f, hinge.spring.spring);
    }

    /// <summary>
    /// Each limb's ident runs in reverse of this order, so foot_left gets 14 and TORSO_low gets 0.
    /// </summary>
    static readonly string[] limbs = { "foot_left", "foot_right", "podudzie_left", "podudzie_right", "tigh_left", "tigh_right",
        "dlon_left", "dlon_right", "przedramie_left", "przedramie_right", "biceps_left", "biceps_right", "head", "TORSO_up", "TORSO_low" };

    static Transform Character(string name, Transform package, float y)
    {
        var root = new GameObject(name);
        root.transform.parent = package;
        for (int i = 0; i < limbs.Length; i++)
        {
            // Limbs are spaced 2 apart along x and are gravity-free, so their positions stay
            // predictable. For example, head at index 12 sits at x 24.
            GameObject limb = Body(limbs[i], new Vector3(2 * i, y, 0), root.transform);
            limb.rigidbody.useGravity = false;
            limb.AddComponent<Ident>().ident = limbs.Length - 1 - i;
        }
        return root.transform;
    }

    [Fact]
    public void J23_a_saved_pose_is_restored_after_a_disturbance_and_set_on_the_ghost()
    {
        var package = new GameObject("player");
        Transform doll = Character("Character1-RAGDOLL", package.transform, 0);
        Transform ghost = Character("Character1_GHOST", package.transform, 20);
        var idents = package.AddComponent<Idents>();
        Transform head = doll.Find("head");
        head.rigidbody.velocity = new Vector3(1, 2, 3);
        Host.Frame();
        Vector3 pose = head.position;
        idents.SaveCoords();
        // The head is stopped, moved and turned after the save. AssignCoords must bring back its
        // position, its identity rotation and its velocity of (1, 2, 3).
        head.rigidbody.velocity = Vector3.zero;
        head.position = new Vector3(50, 50, 50);
        head.rotation = Quaternion.Euler(0, 90, 0);
        idents.AssignCoords();
        Assert.Equal(pose, head.position);
        Assert.Equal(Quaternion.identity, head.rotation);
        Assert.Equal(new Vector3(1, 2, 3), head.rigidbody.velocity);
        idents.SetGhostHere();
        Assert.Equal(pose, ghost.Find("head").position);
        string[] sent = idents.SendAllCoords();
        // The expected start matches TORSO_low, with ident 0 at x 2 × 14 = 28, then TORSO_up, with
        // ident 1 at x 26, each followed by zero y and z. The head's saved velocity must appear in
        // the third string.
        Assert.StartsWith("28;0;0;26;0;0;", sent[0]);
        Assert.Contains("1;2;3;", sent[2]);
    }
}
