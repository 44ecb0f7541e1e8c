/*
 * Runs player-body scripts through simulated frames and input, then checks the physics that
 * results. Each test builds a scene with the Scene helpers, sets inputs on Device, advances it
 * with Host.Frame or Host.Frames, and asserts velocities, hinge angles, touching flags or spark
 * clones. The static helpers build the shared pieces: a parked spark prefab, a two-limb ragdoll
 * whose limbs carry Contact, and a limited hinge.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J01_05PlayerBodyTests : Scene
{
    /// <summary>
    /// The prefab waits at y -50. Sparks() matches only the name sparks(Clone), so tests count just
    /// the spawned copies and never the prefab.
    /// </summary>
    static Transform SparksPrefab() { return Obj("sparks", new Vector3(0, -50, 0), typeof(ParticleEmitter), typeof(inkSparks)).transform; }
    static GameObject[] Sparks() { return Host.Objects.Where(g => g.name == "sparks(Clone)").ToArray(); }

    /// <summary>A ragdoll as a scene holds it: a root with the steering script, jointed limbs as direct children with Contact.</summary>
    static GameObject Ragdoll(float y, out Rigidbody torso)
    {
        GameObject root = Obj("Ragdoll", Vector3.zero);
        // The leg sits at y and the torso one unit above it. The torso is passed out so that a
        // test can make it the steering script's movingPart.
        torso = Body("torso", new Vector3(0, y + 1, 0), root.transform).rigidbody;
        Body("leg", new Vector3(0, y, 0), root.transform).AddComponent<HingeJoint>().connectedBody = torso;
        // This loop runs after both limbs are parented, so torso and leg each get a Contact.
        foreach (Transform limb in root.transform) limb.gameObject.AddComponent(typeof(Contact));
        return root;
    }

    static HingeJoint Hinge(GameObject limb, Rigidbody to)
    {
        // Gravity is off, so the hinge angle the J5 tests read comes from the posture script and
        // stops at the -20 to 70 degree limits set below.
        limb.rigidbody.useGravity = false;
        var hj = limb.AddComponent<HingeJoint>();
        hj.connectedBody = to;
        hj.axis = Vector3.forward;
        hj.useLimits = true;
        hj.limits = new JointLimits { min = -20, max = 70 };
        return hj;
    }

    [Fact]
    public void J1_the_cube_lands_with_sparks_then_pushes_punches_and_jumps()
    {
        Floor();
        Transform sparks = SparksPrefab();
        Rigidbody target = Body("target", new Vector3(2.5f, 0.5f, 0)).rigidbody;
        GameObject cube = Body("cube", new Vector3(0, 1.5f, 0));
        var contact = cube.AddComponent<CheckForContact>();
        contact.inkSparks = sparks;
        cube.AddComponent<Cube2d>().inkSparks = sparks;
        Host.Frames(30);
        Assert.True(contact.touching);
        // Single demands exactly one clone. Precision 1 rounds to one decimal, so the landing
        // spark must lie within about 0.05 of y 0.
        Assert.Equal(0f, Sparks().Single().transform.position.y, 1);
        Device.Press(KeyCode.RightArrow);
        Host.Frames(5);
        Assert.True(cube.rigidbody.velocity.x > 0f);
        Device.SetMouseButton(0, true);
        Host.Frames(2);
        Assert.True(target.velocity.x > 5f);
        Device.Press(KeyCode.Space);
        Host.Frame();
        Device.Release(KeyCode.Space);
        Host.Frames(10);
        Assert.True(cube.rigidbody.velocity.y > 0f);
        Assert.False(contact.touching);
    }

    [Fact]
    public void J2_arrows_move_the_ragdoll_only_once_a_limb_touches_and_space_jumps()
    {
        Floor();
        var steering = Ragdoll(6f, out Rigidbody torso).AddComponent<Cube2dRagDollPC>();
        steering.movingPart = torso;
        steering.movingStrength = 30;
        Device.Press(KeyCode.RightArrow);
        Host.Frames(10);
        // The leg starts at 6 and the torso at 7, so after 10 frames the ragdoll is still falling.
        // The exact zero shows that the held arrow gives no push before a limb touches.
        Assert.Equal(0f, torso.velocity.x);
        Host.Frames(60);
        Assert.True(torso.velocity.x > 1f);
        Device.Press(KeyCode.Space);
        Host.Frame();
        Device.Release(KeyCode.Space);
        Host.Frames(2);
        Assert.True(torso.velocity.y > 5f);
    }

    [Fact]
    public void J3_the_stick_moves_the_ragdoll_and_releasing_ButtonA_jumps()
    {
        Floor();
        var steering = Ragdoll(0.5f, out Rigidbody torso).AddComponent<RagdollOnCube2d>();
        steering.movingPart = torso;
        Host.Frames(5);
        Device.SetAxis("LAnalX", -1);
        Device.Press("ButtonA");
        Host.Frames(10);
        Assert.True(torso.velocity.x < 0f);
        // Holding ButtonA must not lift the torso; the jump is expected on release.
        Assert.True(torso.velocity.y <= 0f);
        Device.Release("ButtonA");
        Host.Frames(2);
        Assert.True(torso.velocity.y > 5f);
    }

    [Fact]
    public void J3_a_pad_cube_leaving_the_ground_clears_touching_with_no_contact_point_and_its_sparks_go()
    {
        Floor();
        GameObject cube = Body("cube", new Vector3(0, 1f, 0));
        var pad = cube.AddComponent<bh>();
        pad.inkSparks = SparksPrefab();
        Host.Frames(20);
        Assert.True(pad.touching);
        // The landing clone is kept so that, 150 frames later, UnityEngine.Object's bool
        // conversion, which is false once an object is destroyed, can show it is gone.
        GameObject landing = Sparks().Single();
        Device.Press("ButtonA");
        Host.Frames(5);
        Assert.False(pad.touching);
        Assert.Equal(2, Sparks().Count());
        Host.Frames(150);
        Assert.False(landing);
    }

    [Fact]
    public void J5_holding_ButtonA_tucks_the_legs_to_their_limit_and_releasing_stretches_then_relaxes()
    {
        Rigidbody pelvis = Body("pelvis", Vector3.zero).rigidbody;
        pelvis.isKinematic = true;
        HingeJoint hj = Hinge(Body("leg", new Vector3(0, -1, 0)), pelvis);
        var posture = Obj("player", Vector3.zero, typeof(PostureControl)).GetComponent<PostureControl>();
        posture.bodyParts = new[] { hj.transform };
        posture.maxminBoolean = new bool[1];
        Device.Press("ButtonA");
        Host.Frames(30);
        // Precision 0 compares whole degrees. Held ButtonA should reach the upper limit of 70, and
        // release the lower limit of -20, with a spring that switches off later.
        Assert.Equal(70f, hj.angle, 0);
        Device.Release("ButtonA");
        Host.Frames(30);
        Assert.Equal(-20f, hj.angle, 0);
        Assert.True(hj.useSpring);
        Host.Frames(30);
        Assert.False(hj.useSpring);
    }

    [Fact]
    public void J5_a_hinge_holds_its_limit_when_letting_go_of_S_kicks_the_thigh()
    {
        Rigidbody pelvis = Body("pelvis", Vector3.zero).rigidbody;
        pelvis.isKinematic = true;
        HingeJoint thigh = Hinge(Body("thigh", new Vector3(0, -1, 0)), pelvis);
        HingeJoint shin = Hinge(Body("shin", new Vector3(0, -2, 0)), thigh.rigidbody);
        var posture = Obj("player", Vector3.zero, typeof(postureControl3d)).GetComponent<postureControl3d>();
        // Both sides point at the same thigh and shin, so either side's handling moves this one
        // leg.
        posture.shin1 = posture.shin2 = shin.transform;
        posture.udo1 = posture.udo2 = thigh.rigidbody;
        Device.Press(KeyCode.S);
        Host.Frames(30);
        Assert.Equal(70f, shin.angle, 0);
        Assert.Equal(0f, thigh.angle, 1);
        Device.Release(KeyCode.S);
        Host.Frames(40);
        Assert.Equal(70f, thigh.angle, 1);
    }

    [Fact]
    public void Physics_a_kinematic_body_holds_what_lands_on_it_and_moving_it_away_ends_the_contact()
    {
        // The half-size wall sits inside the platform. The test expects that overlap with the
        // kinematic platform to give no contact, so touching stays false until the cube lands.
        GameObject wall = Obj("wall", Vector3.zero, typeof(BoxCollider));
        wall.transform.localScale = Vector3.one * 0.5f;
        GameObject platform = Body("platform", Vector3.zero);
        platform.rigidbody.isKinematic = true;
        var platformContact = platform.AddComponent<CheckForContact>();
        GameObject cube = Body("cube", new Vector3(0, 4, 0));
        var contact = cube.AddComponent<CheckForContact>();
        contact.inkSparks = platformContact.inkSparks = SparksPrefab();
        platform.rigidbody.AddForce(Vector3.up * 100, ForceMode.Impulse);
        Host.Frames(5);
        Assert.False(platformContact.touching);
        Host.Frames(60);
        Assert.Equal(Vector3.zero, platform.transform.position);
        Assert.True(contact.touching && platformContact.touching);
        // The cube rests one unit above the platform's centre, and both sparks sit at the contact
        // height 0.5, one from each CheckForContact.
        Assert.Equal(1f, cube.transform.position.y, 1);
        Assert.Equal(2, Sparks().Count(s => Mathf.Abs(s.transform.position.y - 0.5f) < 0.05f));
        wall.transform.position = platform.transform.position = new Vector3(20, 0, 0);
        Host.Frames(2);
        Assert.False(contact.touching || platformContact.touching);
        // Leaving contact must add no spark clone: the count stays at the two made on landing.
        Assert.Equal(2, Sparks().Length);
    }
}
