/*
 * Runs walking and pad-driven character scripts through simulated frames and input, then checks
 * where they move, when they are grounded and what they spawn. Walker builds a CharacterController
 * body with the script under test, Sparks a parked spark prefab, and Count counts objects by name.
 * Tap holds a button down for one frame and up for one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J08_09WalkingTests : Scene
{
    /// <summary>A walker as a level holds it: a character controller standing on the floor, with the given script.</summary>
    static GameObject Walker(System.Type script, float y = 1f)
    {
        // A y of 1 is where the tests expect a controller to stand: with the default height 2 and
        // centre at zero, its bottom is then at 0.
        return Obj("walker", new Vector3(0, y, 0), typeof(CharacterController), script);
    }

    /// <summary>The spark prefab the pad cube spawns where it touches or hits.</summary>
    static Transform Sparks()
    {
        return Obj("sparks", new Vector3(0, -50, 0), typeof(ParticleEmitter), typeof(inkSparks)).transform;
    }

    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

    /// <summary>
    /// The second frame means the next line starts with the button up, so each tap is a single
    /// press and a single release.
    /// </summary>
    static void Tap(string button) { Device.Press(button); Host.Frame(); Device.Release(button); Host.Frame(); }

    [Fact]
    public void J8_avatar_walks_away_from_the_camera_and_lands_back_on_the_ground_after_a_jump()
    {
        Floor();
        MainCamera(new Vector3(0, 5, -10));
        GameObject walker = Walker(typeof(AvatarSteering));
        var controller = walker.GetComponent<CharacterController>();
        Device.SetAxis("Vertical", 1);
        Host.Frames(20);
        Assert.True(walker.transform.position.z > 2f);
        Assert.True(controller.isGrounded);
        Device.SetAxis("Vertical", 0);
        Device.Press("Jump");
        Host.Frames(10);
        Device.Release("Jump");
        Assert.True(walker.transform.position.y > 2f);
        Assert.False(controller.isGrounded);
        // In the air it keeps facing level the way it walked, neither up nor down.
        Assert.Equal(1f, walker.transform.forward.z, 3);
        Host.Frames(60);
        Assert.Equal(1f, walker.transform.forward.z, 3);
        Assert.Equal(1f, walker.transform.position.y, 3);
        Assert.True(controller.isGrounded);
    }

    [Fact]
    public void J8_walking_steps_only_while_ButtonA_is_held_and_stops_against_a_wall()
    {
        Floor();
        Obj("wall", new Vector3(3, 1, 0), typeof(BoxCollider));
        GameObject walker = Walker(typeof(Walking));
        var controller = walker.GetComponent<CharacterController>();
        Device.SetAxis("LAnalX", 1);
        Host.Frames(10);
        // Without ButtonA, the stick alone must leave x at exactly 0.
        Assert.Equal(0f, walker.transform.position.x);
        Device.Press("ButtonA");
        Host.Frames(5);
        Assert.True(walker.transform.position.x > 0.5f);
        // Sliding along the floor without pressing into it touches nothing.
        Assert.Equal(CollisionFlags.None, controller.collisionFlags);
        Host.Frames(30);
        // The unit box at x 3 has its face at 2.5, and the controller's default radius of 0.5
        // stops its centre at 2.5 − 0.5 = 2.
        Assert.Equal(2f, walker.transform.position.x, 3);
        Assert.Equal(CollisionFlags.Sides, controller.collisionFlags);
    }

    [Fact]
    public void J8_simple_move_falls_onto_the_ground_and_walks_at_its_speed_and_a_jump_rises_then_stops()
    {
        Floor();
        GameObject walker = Walker(typeof(CharacterPossibilities), 5f);
        var controller = walker.GetComponent<CharacterController>();
        Host.Frames(5);
        Assert.False(controller.isGrounded);
        Assert.True(walker.transform.position.y < 5f);
        Host.Frames(60);
        Assert.Equal(1f, walker.transform.position.y, 3);
        Assert.True(controller.isGrounded);
        Device.SetAxis("Horizontal", 1);
        Host.Frames(20);
        Assert.Equal(1.2f, walker.transform.position.x, 2); // moveSpeed 3 a second for 0.4 s
        // In Move mode a jump rises while its value runs down, then holds its height.
        Device.SetAxis("Horizontal", 0);
        var possibilities = walker.GetComponent<CharacterPossibilities>();
        possibilities.simpleMove = false;
        possibilities.Jump();
        Host.Frames(20);
        float top = walker.transform.position.y;
        Assert.True(top > 2f);
        Host.Frames(20);
        // Exact equality: in these 20 frames nothing may move the walker, not even gravity.
        Assert.Equal(top, walker.transform.position.y);
    }

    [Fact]
    public void J8_c_moves_along_the_cameras_right_whichever_way_it_faces()
    {
        MainCamera(new Vector3(0, 0, -10));
        GameObject ball = Obj("ball", Vector3.zero, typeof(Rigidbody), typeof(c));
        ball.rigidbody.useGravity = false;
        ball.transform.rotation = Quaternion.Euler(0, 90, 0);
        Device.SetAxis("Horizontal", 1);
        Host.Frames(10);
        // A 90 degree yaw turns the ball's own right from world +x to -z, so ending at (2, 0, 0)
        // rules out motion along the ball's own right.
        Assert.True((ball.transform.position - new Vector3(2, 0, 0)).magnitude < 0.001f); // speed 10 for 0.2 s
    }

    [Fact]
    public void J9_pad_cube_moves_punches_within_reach_shoots_further_and_throws()
    {
        Floor();
        GameObject player = Body("player", new Vector3(0, 0.5f, 0));
        var cube = player.AddComponent<CharacterMoving>();
        cube.inkSparks = Sparks();
        // The thrown prefab is parked at y -60; throws spawn copies named raziel(Clone).
        cube.razielim = Body("raziel", new Vector3(0, -60, 0)).rigidbody;
        cube.throww = true;
        GameObject box = Body("box", new Vector3(2.5f, 0.5f, 0));
        Host.Frames(5);
        Assert.True(cube.touching);
        Device.SetAxis("LAnalX", 1);
        Host.Frames(10);
        Assert.True(player.rigidbody.velocity.x > 0f);

        // Sparks made on landing are counted first, so the checks below count only new ones.
        int sparks = Count("sparks(Clone)");
        Tap("ButtonX");
        Assert.True(box.rigidbody.velocity.x > 5f);
        Assert.True(player.rigidbody.velocity.x < 0f);
        Assert.Equal(sparks + 1, Count("sparks(Clone)"));
        Host.Frames(20);
        float speed = box.rigidbody.velocity.x;
        // After 20 frames the box has moved off, so a second punch must leave its speed exactly as
        // it was, while LB still reaches it.
        Tap("ButtonX");
        Assert.Equal(speed, box.rigidbody.velocity.x);
        Tap("LB");
        Assert.True(box.rigidbody.velocity.x > speed + 5f);
        Assert.Equal(sparks + 2, Count("sparks(Clone)"));

        // A throw flies off the way the stick points, from the player's position.
        Tap("RB");
        GameObject thrown = GameObject.Find("raziel(Clone)");
        Assert.True((thrown.transform.position - player.transform.position).magnitude < 3f);
        Assert.True(thrown.rigidbody.velocity.x > 50f);
        Device.SetAxis("LAnalX", -1);
        Host.Frame();
        Tap("RB");
        GameObject back = Host.Objects.Last(g => g.name == "raziel(Clone)");
        Assert.NotSame(thrown, back);
        Assert.True(back.rigidbody.velocity.x < -50f);
        // With throww off, RB must spawn no third copy.
        cube.throww = false;
        Tap("RB");
        Assert.Equal(2, Count("raziel(Clone)"));
        // 200 frames later, 4 s at the 0.02 s a frame these tests assume, every spark clone must
        // be gone, the landing ones included.
        Host.Frames(200);
        Assert.Equal(0, Count("sparks(Clone)"));
    }

    [Fact]
    public void J9_Y_mounts_a_touching_seat_that_flies_with_the_right_stick_and_control_returns_when_it_leaves()
    {
        Floor();
        GameObject player = Body("player", new Vector3(0, 0.5f, 0));
        var cube = player.AddComponent<CharacterMoving>();
        cube.inkSparks = Sparks();
        GameObject seat = Body("seat", new Vector3(3, 0.5f, 0));
        seat.tag = "Seat";
        var steering = seat.AddComponent<Steering>();
        Host.Frames(5);
        Tap("ButtonY");
        Assert.True(cube.enableSteering);
        Assert.False(steering.steeringEnabled);

        // At x 1.005 the seat is only just over a unit from the player, against 3 before, and the
        // test expects that to count as touching.
        seat.transform.position = new Vector3(1.005f, 0.5f, 0);
        Host.Frames(3);
        Tap("ButtonY");
        Assert.False(cube.enableSteering);
        Assert.True(steering.steeringEnabled);
        Device.SetAxis("LAnalX", 1);
        Device.SetAxis("RAnalX", 1);
        Host.Frames(5);
        // While mounted, the left stick must not set movingDirection, though the right stick moves
        // the seat.
        Assert.Equal(Vector3.zero, cube.movingDirection);
        Assert.True(seat.rigidbody.velocity.x > 0f);
        Host.Frames(20);
        // Past x 1.02 the seat has left the player and control returns: a frame later the held
        // stick sets movingDirection.x to 1.
        Assert.True(seat.transform.position.x > 1.02f);
        Assert.True(cube.enableSteering);
        Host.Frame();
        Assert.Equal(1f, cube.movingDirection.x);
        // Once the rider has left, the right stick no longer steers the seat, nor does its last push go on.
        float vx = seat.rigidbody.velocity.x;
        Device.SetAxis("RAnalX", -1);
        Host.Frames(20);
        Assert.Equal(vx, seat.rigidbody.velocity.x, 4);
    }
}
