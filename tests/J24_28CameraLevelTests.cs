/*
 * Drives camera, level, input and debug scripts by building each scene from scratch, stepping the
 * host frame by frame, and then checking positions, colours, debug lines and quit requests. Mouse
 * input goes through a helper that projects a world point through the main camera, sets button 0
 * and runs one frame. Each click or release therefore gets its own frame. The tests share only
 * static helpers, and the Scene base resets the host before each one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J24_28CameraLevelTests : Scene
{
    /// <summary>
    /// Puts the main camera ten units back on -z, so points at z = 0 lie ten units in front of it;
    /// the depth and ray checks below rely on that distance.
    /// </summary>
    static Camera Cam() { return MainCamera(new Vector3(0, 0, -10)); }

    static void Mouse(Vector3 world, bool down)
    {
        // Needs a main camera already in the scene, because the world point is projected through
        // Camera.main.
        Device.mousePosition = Camera.main.WorldToScreenPoint(world);
        Device.SetMouseButton(0, down);
        // Running a frame after every change keeps each press and each release in a frame of its
        // own.
        Host.Frame();
    }

    /// <summary>
    /// Matches the exact name, so copies made by Instantiate must be looked up with "(Clone)"
    /// appended.
    /// </summary>
    static GameObject[] Named(string name) { return Host.Objects.Where(g => g.name == name).ToArray(); }

    [Fact]
    public void J24_KameraFollow_goes_after_the_player_sideways_but_never_above_its_start_height()
    {
        Camera cam = Cam();
        // The player starts 12 units to the side and 2 units above the camera's start height of 0.
        cam.gameObject.AddComponent<KameraFollow>().watched = Obj("player", new Vector3(12, 2, 0)).transform;
        Host.Frames(100);
        Vector3 p = cam.transform.position;
        // After 100 frames the camera has covered most of the 12-unit gap but stays 2 to 3 units
        // short, so it eases toward the player rather than snapping onto him.
        Assert.InRange(p.x, 9f, 10f);
        Assert.Equal(0f, p.y);
        Assert.Equal(-10f, p.z);
    }

    [Fact]
    public void J24_bb_chaosCinematics_closes_on_the_watched_player_and_stops_near_him()
    {
        Camera cam = Cam();
        cam.gameObject.AddComponent<bb_chaosCinematics>().watched = Obj("player", new Vector3(10, 0, 0)).transform;
        Host.Frames(400);
        Vector3 p = cam.transform.position;
        // With the player 10 units away, 400 frames leave the camera between 7 and 7.3, about 3
        // units short of him.
        Assert.InRange(p.x, 7f, 7.3f);
        Assert.Equal(-10f, p.z);
    }

    [Fact]
    public void ObliqueNear_moves_the_near_clip_plane_onto_the_plane_object_before_culling()
    {
        Camera cam = Cam();
        cam.gameObject.AddComponent<ObliqueNear>().plane = Obj("water", new Vector3(0, -1, 0)).transform;
        Host.Frames(3);
        // Maps a world point to normalized depth: world to camera space, then projection, then the
        // divide by w, where -1 is the near plane and 1 the far plane.
        System.Func<Vector3, float> depth = w =>
        {
            Vector3 c = cam.worldToCameraMatrix.MultiplyPoint(w);
            Vector4 clip = cam.projectionMatrix * new Vector4(c.x, c.y, c.z, 1f);
            return clip.z / clip.w;
        };
        // A point on the water plane (y = -1) lands exactly on the near plane, to three places.
        Assert.Equal(-1f, depth(new Vector3(3, -1, 5)), 3);
        // A point above the water falls in front of the near plane, so it would be clipped.
        Assert.True(depth(new Vector3(3, 0, 5)) < -1f);
        // A point below the water stays inside the visible depth range.
        Assert.InRange(depth(new Vector3(3, -2, 5)), -1f, 1f);
    }

    [Fact]
    public void J25_a_roof_over_the_player_fades_out_and_back_in_each_time_he_comes_and_goes()
    {
        GameObject roof = Obj("roof", new Vector3(0, 5, 0), typeof(BoxCollider), typeof(MeshRenderer));
        roof.renderer.material.color = Color.green;
        GameObject player = Obj("player", Vector3.zero, typeof(RoofFadeOut));
        // 200 frames of 0.1 s give 20 seconds, long enough for the fade to finish.
        Host.Frames(200, 0.1f);
        Assert.Equal("Transparent/Diffuse", roof.renderer.material.shader.name);
        Assert.Equal(0.3f, roof.renderer.material.color.a, 2);
        // Ten units to the side, the player is no longer under the roof at the origin.
        player.transform.position = new Vector3(10, 0, 0);
        Host.Frames(200, 0.1f);
        // It fades back in to full alpha in its own colour.
        Color back = roof.renderer.material.color;
        Assert.True(back.a >= 1f);
        Assert.Equal(Color.green, new Color(back.r, back.g, back.b));
        // The count is back to zero once the fade-in is complete.
        Assert.Equal(0, player.GetComponent<RoofFadeOut>().countToFadeIn);
        // Returning under the roof repeats the fade-out, so the cycle runs more than once.
        player.transform.position = Vector3.zero;
        Host.Frames(200, 0.1f);
        Assert.Equal(0.3f, roof.renderer.material.color.a, 2);
    }

    [Fact]
    public void J26_hex_tiles_are_laid_and_a_clicked_piece_moves_onto_the_clicked_tile()
    {
        Camera cam = Cam();
        // The template tile is parked at y = -50, away from the clicks; its 100-unit collider
        // child carries the tag that marks a placeable tile.
        GameObject hex = Obj("Hex", new Vector3(0, -50, 0));
        GameObject mesh = Obj("mesh", new Vector3(0, -50, 0), typeof(BoxCollider));
        mesh.transform.parent = hex.transform;
        mesh.transform.localScale = Vector3.one * 100f;
        mesh.tag = "PlacableHex";
        var map = Obj("map", new Vector3(1, 0, 0), typeof(CreateMap)).GetComponent<CreateMap>();
        map.hex = hex.transform;
        map.punkty = new[] { Vector3.zero, new Vector3(3, 0, 0) };
        GameObject piece = Obj("piece", new Vector3(0, 3, 0), typeof(BoxCollider), typeof(MeshRenderer));
        piece.tag = "MovableHex";
        piece.renderer.material.color = Color.blue;
        Obj("mover", Vector3.zero, typeof(Mover));
        Host.Frame();
        // Tiles land at the map's x of 1 plus each offset in punkty (0 and 3), giving x = 1 and x
        // = 4.
        Assert.Equal(new[] { 1f, 4f }, Named("Hex(Clone)").Select(t => t.transform.position.x).OrderBy(x => x));
        // Pressing and then releasing on the piece selects it, and the selection shows as green.
        Mouse(piece.transform.position, true);
        Mouse(piece.transform.position, false);
        Assert.Equal(Color.green, piece.renderer.material.color);
        Mouse(new Vector3(4, 0, 0), true);
        // The piece moves onto the clicked tile at x = 4, one unit above its centre, and its own
        // blue comes back.
        Assert.Equal(new Vector3(4, 1, 0), piece.transform.position);
        Assert.Equal(Color.blue, piece.renderer.material.color);
    }

    [Fact]
    public void be_builds_one_colour_mirror_figures_and_its_buttons_rebuild_the_level_or_quit()
    {
        Host.RegisterLevel("blocks", () =>
        {
            // The block template sits at y = -50 so it stays apart from the built figures.
            GameObject block = Obj("Block", new Vector3(0, -50, 0), typeof(MeshRenderer));
            Obj("builder", Vector3.zero, typeof(be)).GetComponent<be>().buildingBlock = block.transform;
        });
        // Each figure of width w lies in its own slot, w + 1 wide and high, mirrored about its middle.
        System.Action<int> check = w =>
        {
            GameObject[] built = Named("Block(Clone)");
            Assert.NotEmpty(built);
            // Blocks are sorted into slots by dividing x and y by w + 1, using floor for x and
            // ceiling for y. For example, with w = 5 a block at (7, -3) goes to slot (1, 0).
            foreach (var figure in built.GroupBy(b => ((int)Mathf.Floor(b.transform.position.x / (w + 1f)), (int)Mathf.Ceil(b.transform.position.y / (w + 1f)))))
            {
                float left = figure.Key.Item1 * (w + 1f);
                Assert.Single(figure.Select(b => b.renderer.material.color).Distinct());
                foreach (GameObject b in figure)
                {
                    // This mirrors x about the slot's middle. With left = 6 and w = 5, x = 6 maps
                    // to 2·6 + 5 − 1 − 6 = 10, the last of the columns 6 to 10.
                    Vector3 mirror = new Vector3(2f * left + w - 1f - b.transform.position.x, b.transform.position.y, 0);
                    Assert.Contains(figure, o => o.transform.position == mirror);
                }
            }
        };
        Host.LoadLevel("blocks");
        Host.Frame();
        GameObject[] blocks = Named("Block(Clone)");
        // With the builder's defaults, the figures are checked as width 5.
        check(5);
        GUI.Click("ReGenerate");
        Host.Frames(2);
        // Destroyed objects compare false, so every block from the first build is gone after
        // ReGenerate, and new ones take their place.
        Assert.All(blocks, b => Assert.False(b));
        Assert.NotEmpty(Named("Block(Clone)"));
        GUI.Click("Exit");
        Host.Frame();
        Assert.True(Application.quitRequested);
        Host.RegisterLevel("even", () =>
        {
            GameObject block = Obj("Block", new Vector3(0, -50, 0), typeof(MeshRenderer));
            var builder = Obj("builder", Vector3.zero, typeof(be)).GetComponent<be>();
            builder.buildingBlock = block.transform;
            // Four rows and four columns give width-4 figures, an even width, which is checked
            // below.
            builder.totalRows = builder.totalCollumns = 4;
        });
        Host.LoadLevel("even");
        Host.Frame();
        check(4);
    }

    [Fact]
    public void PrefabFix_NoParent_frees_every_child_of_the_prefab()
    {
        GameObject prefab = Obj("prefab", Vector3.zero);
        for (int i = 0; i < 4; i++) Obj("part" + i, Vector3.one * i).transform.parent = prefab.transform;
        prefab.AddComponent<PrefabFix_NoParent>();
        // The children are freed as soon as the component is added, before any frame runs.
        Assert.Equal(0, prefab.transform.childCount);
        // The freed part keeps its world position.
        Assert.Equal(new Vector3(3, 3, 3), GameObject.Find("part3").transform.position);
    }

    static GameObject Painting()
    {
        Cam();
        GameObject target = Body("cannon", Vector3.zero);
        target.rigidbody.useGravity = false;
        target.AddComponent<Orders>();
        // The painter gets the weightless target it draws from and a mark template parked at y =
        // -50.
        var painter = Obj("painter", Vector3.zero, typeof(s)).GetComponent<s>();
        painter.target = target.transform;
        painter.kreska = Obj("kreska", new Vector3(0, -50, 0), typeof(MeshRenderer)).transform;
        return target;
    }

    [Fact]
    public void J27_a_path_painted_by_a_left_drag_from_the_target_is_followed_after_release()
    {
        GameObject target = Painting();
        // The press at x = 0.3 falls inside the target's unit cube, which spans -0.5 to 0.5.
        Mouse(new Vector3(0.3f, 0, 0), true);
        for (int i = 1; i <= 4; i++) { Mouse(new Vector3(0.3f + i, 0, 0), true); Host.Frames(55); }
        GameObject[] marks = Named("kreska(Clone)");
        // Five marks: one for the press and one for each of the four drag steps.
        Assert.Equal(5, marks.Length);
        // Mark x values rise strictly in the order of the drag.
        Assert.True(marks.Zip(marks.Skip(1), (a, b) => b.transform.position.x > a.transform.position.x).All(x => x));
        Mouse(new Vector3(4.3f, 0, 0), false);
        Host.Frames(50);
        // After release, every mark turns red and the target has gone past x = 4, the end of the
        // painted path.
        Assert.All(marks, m => Assert.Equal(Color.red, m.renderer.material.color));
        Assert.True(target.transform.position.x > 4f);
    }

    [Fact]
    public void Orders_push_a_turned_target_at_the_world_point_that_was_clicked()
    {
        GameObject target = Painting();
        // Turned 90 degrees about z, so the push must come from the world point rather than the
        // body's own axes.
        target.transform.rotation = Quaternion.Euler(0, 0, 90);
        Mouse(new Vector3(0.3f, 0, 0), true);
        Mouse(new Vector3(0.3f, 0, 0), false);
        Host.Frames(2);
        // The one mark lies on the clicked point (0.3 seen from 10 away, on the face 9.5 away), so the
        // push runs from the centre through it and does not spin the body.
        Assert.True((target.rigidbody.velocity - new Vector3(0.3f * 9.5f, 0, -5f)).magnitude < 1e-3f);
        Assert.Equal(0f, target.rigidbody.angularVelocity.magnitude, 4);
    }

    [Fact]
    public void J28_V_and_B_switch_a_target_and_its_children_off_and_on_and_K_and_J_set_limb_drag()
    {
        GameObject target = Obj("target", Vector3.zero);
        GameObject child = Obj("child", Vector3.zero);
        child.transform.parent = target.transform;
        Obj("debug", Vector3.zero, typeof(Hamskie)).GetComponent<Hamskie>().target = target.transform;
        GameObject ragdoll = Obj("ragdoll", Vector3.zero);
        GameObject limb = Body("limb", Vector3.zero, ragdoll.transform);
        ragdoll.AddComponent<TEST_DRAG>();
        Host.Frame();
        Assert.Equal(10f, limb.rigidbody.drag);
        Device.Press(KeyCode.V);
        // Both a KeyCode press and a string key name are used, so both ways of reading keys are
        // exercised.
        Device.Press("k");
        Host.Frame();
        // V switches off both the target and its child.
        Assert.False(target.activeSelf || child.activeSelf);
        Assert.Equal(0f, limb.rigidbody.drag);
        Device.Press(KeyCode.B);
        Device.Press("j");
        Host.Frame();
        Assert.True(target.activeSelf && child.activeSelf);
        // B and j restore both the objects and the drag of 10.
        Assert.Equal(10f, limb.rigidbody.drag);
    }

    [Fact]
    public void Debug_widgets_draw_a_forward_ray_and_a_line_to_where_a_drag_from_the_arm_is_released()
    {
        Cam();
        // The eye at (1, 0, 0) draws a green forward ray 500 units long.
        Obj("eye", new Vector3(1, 0, 0), typeof(gowno));
        GameObject arm = Obj("arm", new Vector3(2, 0, 0), typeof(BoxCollider));
        var widget = Obj("widget", Vector3.zero, typeof(DEBUG_okreslanie3dKouta)).GetComponent<DEBUG_okreslanie3dKouta>();
        widget.armDown = arm.transform;
        Mouse(new Vector3(-3, 0, 0), true);
        Mouse(new Vector3(3, 2, 0), false);
        // A drag that does not start on the arm leaves the 3D mouse point at zero.
        Assert.Equal(Vector3.zero, widget.mousePosition3D);
        Assert.Contains(Debug.lines, l => l.start == new Vector3(1, 0, 0) && l.end == new Vector3(1, 0, 500) && l.color == Color.green);
        Mouse(arm.transform.position, true);
        Mouse(new Vector3(3, 2, 0), false);
        // Exactly one yellow line is drawn, for the drag that starts on the arm.
        DebugLine line = Debug.lines.Single(l => l.color == Color.yellow);
        Assert.Equal(new Vector3(-5, -1.5f, 0), line.start);
        // The factor k is √104 / 10, the length of (3, 2, 10) over 10. The line therefore ends
        // 10.4 units from the camera at (0, 0, -10), along the ray through the release point (3,
        // 2, 0).
        float k = Mathf.Sqrt(104f) / 10f;
        Assert.True((line.end - new Vector3(3f * k, 2f * k, 10f * k - 10f)).magnitude < 1e-3f);
    }
}
