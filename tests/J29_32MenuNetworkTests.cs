/*
 * Drives menu, network and shell scripts by registering levels as builder callbacks, loading them
 * through the host, and then clicking GUI buttons, pressing keys and feeding network events frame
 * by frame. GameItself and Session build the levels that the player-choice and network tests
 * share. The prefabs are filled in with the Child helper. Checks read the loaded level name, the
 * objects found by name, the GUI items shown and the RPCs the Network class records as sent or
 * buffered.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class J29_32MenuNetworkTests : Scene
{
    // A prefab sits under an inactive holder: it runs nothing and is not found, while its copies are active.
    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        // A new object starts at the world origin, and setting its parent keeps that world
        // position.
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        foreach (Type t in types) go.AddComponent(t);
        return go;
    }

    static Transform Player(string name)
    {
        GameObject root = Prefab(name);
        // Gives each player prefab the Ragdoll 2d PC/TORSO_low path that the camera is later
        // expected to follow.
        Child(Child(root, "Ragdoll 2d PC"), "TORSO_low");
        return root.transform;
    }

    static void GameItself()
    {
        MainCamera(new Vector3(0, 2, -10)).gameObject.AddComponent<KameraFollow>();
        var spawner = new GameObject("Spawner");
        // The spawner stays inactive until all four prefab fields are set, so the Instantiator
        // only starts with them in place.
        spawner.SetActive(false);
        var ins = spawner.AddComponent<Instantiator>();
        ins.player1KeyboardPrefab = ins.player2KeyboardPrefab = Player("Keyboard");
        ins.player1GamePadPrefab = ins.player2GamePadPrefab = Player("Pad");
        spawner.SetActive(true);
    }

    [Fact]
    public void J29_the_menu_choice_spawns_those_players_and_the_camera_follows_player_one()
    {
        // The Title object belongs only to the menu level and is used to show that the level was
        // replaced.
        Host.RegisterLevel("Menu", () => { new GameObject("Menu", typeof(MenuSelectors)); new GameObject("Title"); });
        Host.RegisterLevel("GameItself", GameItself);
        Host.LoadLevel("Menu");
        Host.Frame();
        var menu = (MenuSelectors)Object.FindObjectOfType(typeof(MenuSelectors));
        GUI.ClickAt(menu.rectOption2P1.center); // player 1's "GamePad 1"
        Host.Frame();
        // Click returns whether a button with that text was shown, so this also checks that the
        // button exists.
        Assert.True(GUI.Click("Start Game"));
        Host.Frame();
        Assert.Equal("GameItself", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Title"));
        // The same MenuSelectors instance survives the load, while Title does not.
        Assert.Same(menu, Object.FindObjectOfType(typeof(MenuSelectors)));
        Transform p1 = GameObject.Find("Pad(Clone)").transform;
        // Player 1's choice gives the pad copy; player 2 stays on the keyboard, and its copy sits
        // at (10, 0, 0).
        Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("Keyboard(Clone)").transform.position);
        Assert.Same(p1.Find("Ragdoll 2d PC/TORSO_low"), Camera.main.GetComponent<KameraFollow>().watched);
    }

    [Fact]
    public void J29_without_a_menu_from_before_the_load_both_players_use_the_keyboard()
    {
        Host.RegisterLevel("GameItself", GameItself);
        Host.LoadLevel("GameItself");
        // With no menu choice carried over, both players use the keyboard: two keyboard copies and
        // no pad copy.
        Assert.Equal(2, Host.Objects.Count(g => g.name == "Keyboard(Clone)"));
        Assert.Null(GameObject.Find("Pad(Clone)"));
    }

    [Fact]
    public void J30_passing_from_one_side_button_to_the_other_slides_the_strip_and_a_click_reports_the_option()
    {
        // The camera sits 20 units back so the whole strip and both side buttons are in view.
        Camera cam = MainCamera(new Vector3(0, 0, -20));
        var strip = new GameObject("Strip", typeof(Interface));
        for (int i = 0; i < 3; i++)
        {
            GameObject option = Child(strip, "Option" + i, typeof(BoxCollider), typeof(Option));
            // The options sit 12 units apart at x = 0, 12 and 24, with idents 40, 41 and 42.
            option.transform.position = new Vector3(12 * i, 0, 0);
            option.GetComponent<Option>().optionIdent = i + 40;
        }
        var menu = strip.GetComponent<Interface>();
        menu.leftButt = Obj("Left", new Vector3(-6, -6, 0), typeof(BoxCollider)).transform;
        menu.rightButt = Obj("Right", new Vector3(6, -6, 0), typeof(BoxCollider)).transform;
        foreach (Transform b in new[] { menu.leftButt, menu.rightButt })
        {
            Device.mousePosition = cam.WorldToScreenPoint(b.position);
            Host.Frame();
        }
        Assert.False(menu.move); // already at the right end
        Device.mousePosition = cam.WorldToScreenPoint(menu.leftButt.position);
        Host.Frame();
        Assert.True(menu.move);
        // 410 frames of 0.1 s give 41 seconds, after which the strip has moved one 12-unit spacing
        // to the left.
        Host.Frames(410, 0.1f);
        Assert.Equal(-12f, strip.transform.position.x);
        Device.mousePosition = cam.WorldToScreenPoint(new Vector3(0, 0, 0));
        Device.SetMouseButton(0, true);
        Host.Frame();
        // After the slide, Option1 (x = 12 − 12 = 0) sits under the origin, so the click reports
        // its ident, 41.
        Assert.Equal("41", Host.Log.Last());
    }

    [Fact]
    public void J31_M_mutes_and_Escape_quits_reloads_the_level_unmutes_and_keeps_one_music_player()
    {
        Host.RegisterLevel("Shell", () =>
        {
            new GameObject("Shell", typeof(hideCursor), typeof(Restart));
            new GameObject("Music", typeof(AudioSource), typeof(MusicPlayContinous), typeof(mute));
        });
        Host.LoadLevel("Shell");
        GameObject shell = GameObject.Find("Shell");
        Assert.False(Screen.showCursor);
        // The level builder never uses the name ActivatedMusicPlayer, so the music object is found
        // under a name given while the level loads.
        var music = GameObject.Find("ActivatedMusicPlayer").audio;
        Device.Press("m");
        Host.Frame();
        Assert.True(music.mute);
        Device.Release("m");
        Device.Press(KeyCode.Escape);
        // Escape is given two frames: one for the key and one for the level reload to finish.
        Host.Frames(2);
        Assert.True(Application.quitRequested);
        Assert.False(music.mute);
        // The old Shell was destroyed by the reload, and the new level built a fresh one.
        Assert.False(shell);
        Assert.NotNull(GameObject.Find("Shell"));
        // Only one music player remains after the reload, and it is still the original one with
        // the same AudioSource.
        Assert.Same(music, Object.FindObjectsOfType(typeof(MusicPlayContinous)).Cast<Component>().Single().audio);
    }

    static Transform NetPlayer()
    {
        GameObject root = Prefab("Player", typeof(NetworkView), typeof(j));
        // The networked player's body carries torquePC, and the checks use it to tell a local body
        // from a remote one.
        GameObject body = Child(root, "Ragdoll 2d PC", typeof(Cube2dRagDollPC), typeof(torquePC));
        Child(body, "TORSO_up", typeof(BoxCollider), typeof(Contact));
        var gun = Child(root, "Gun", typeof(NetworkView), typeof(Rigidbody), typeof(ShootGunPC)).GetComponent<ShootGunPC>();
        gun.bullet = Prefab("Bullet", typeof(Bulletismo)).transform;
        gun.smokeFire = Prefab("Smoke", typeof(inkSparks)).transform;
        gun.slug = Prefab("Slug", typeof(Rigidbody)).transform;
        // The pad gun has its own bullet prefab but shares smoke and slug with the first gun.
        var pad = Child(root, "PadGun", typeof(NetworkView), typeof(Rigidbody), typeof(ShootGunPC1a)).GetComponent<ShootGunPC1a>();
        pad.bullet = Prefab("PadBullet", typeof(Bulletismo)).transform;
        pad.smokeFire = gun.smokeFire;
        pad.slug = gun.slug;
        return root.transform;
    }

    static LOBBY Session(string button)
    {
        Host.RegisterLevel("Menu", () => new GameObject("Network", typeof(NetworkView), typeof(NetworkMenu), typeof(LOBBY)));
        Host.RegisterLevel("Match", () =>
        {
            MainCamera(new Vector3(0, 2, -10)).gameObject.AddComponent<KameraFollow>();
            new GameObject("Spawn", typeof(playerCharInitDestr)).GetComponent<playerCharInitDestr>().playerPrefab = NetPlayer();
        });
        Host.LoadLevel("Menu");
        Host.Frame();
        Assert.Equal("127.0.0.1", GUI.shown.Single(i => i.kind == "TextField").text);
        GUI.Click(button);
        // Three frames give the chosen button time to start the session and load the match.
        Host.Frames(3);
        return (LOBBY)Object.FindObjectOfType(typeof(LOBBY));
    }

    /// <summary>
    /// Labels come back in the order they were drawn.
    /// </summary>
    static string[] Labels() { return GUI.shown.Where(i => i.kind == "Label").Select(i => i.text).ToArray(); }

    [Fact]
    public void J32_a_server_loads_the_match_spawns_its_player_counts_joins_and_goes_back_to_the_menu()
    {
        LOBBY lobby = Session("Start server");
        Transform mine = GameObject.Find("Player(Clone)").transform;
        Assert.Equal("Match", Application.loadedLevelName);
        Assert.Same(mine.Find("Ragdoll 2d PC/TORSO_up"), Camera.main.GetComponent<KameraFollow>().watched);
        // One remote peer joins, and the connected count of 2 includes the server itself.
        Network.ConnectRemotePlayer();
        Host.Frame();
        Assert.Equal(2, lobby.connectedCount);
        // The lobby shows its counts and a button that counts this peer ready and back.
        Assert.Contains(GUI.shown, i => i.kind == "TextField" && i.text == "2 players connected");
        Assert.True(GUI.Click("I'm not ready"));
        Host.Frames(2);
        Assert.Equal(1, lobby.readyCount);
        Assert.True(GUI.Click("I'm ready"));
        Host.Frame();
        Assert.Equal(0, lobby.readyCount);
        Assert.Equal(new[] { "Connection status: Server!", "Connections: 1" }, Labels().Take(2));
        Assert.StartsWith("Ping to first player: ", Labels()[2]);
        // A shot fires here and is sent to the other peers as this peer's.
        Device.SetMouseButton(0, true);
        Host.Frame();
        Device.SetMouseButton(0, false);
        // The pad gun fires on ButtonX, while the first gun fires on mouse button 0.
        Device.Press("ButtonX");
        Host.Frame();
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Assert.NotNull(GameObject.Find("PadBullet(Clone)"));
        var shots = Network.sent.Where(r => r.name == "NetworkShoot").ToArray();
        // Each gun sends NetworkShoot on its own network view, first Gun and then PadGun.
        Assert.Equal(new[] { mine.Find("Gun").networkView, mine.Find("PadGun").networkView }, shots.Select(r => r.view));
        Assert.All(shots, r => Assert.Equal(new object[] { Network.player }, r.args));
        GUI.Click("Disconnect");
        // Sixty frames give the disconnect time to take effect before the next shot.
        Host.Frames(60);
        int sent = Network.sent.Count;
        Device.SetMouseButton(0, true);
        Host.Frame();
        Assert.Equal(2, Host.Objects.Count(g => g.name == "Bullet(Clone)"));
        // After the disconnect a shot still makes a bullet locally but sends nothing.
        Assert.Equal(sent, Network.sent.Count);
        Assert.True(GUI.Click("Back to main menu"));
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
        // The menu level comes back with a single NetworkMenu.
        Assert.Single(Object.FindObjectsOfType(typeof(NetworkMenu)));
    }

    [Fact]
    public void J32_connecting_to_127_0_0_1_plays_as_a_client()
    {
        Session("Connect");
        Assert.Equal("Match", Application.loadedLevelName);
        // As the client, the local body keeps its torquePC, the mark of a locally controlled
        // player.
        Assert.NotNull(GameObject.Find("Player(Clone)/Ragdoll 2d PC").GetComponent<torquePC>());
        Assert.Equal("Connection status: Client!", Labels()[0]);
        Assert.Contains(GUI.shown, i => i.kind == "Button" && i.text == "I'm not ready");
        Assert.StartsWith("Ping to server: ", Labels()[1]);
    }

    [Fact]
    public void J32_a_remote_players_buffered_rpcs_reach_this_peer_and_leave_with_its_objects()
    {
        LOBBY lobby = Session("Start server");
        Transform mine = GameObject.Find("Player(Clone)").transform;
        NetworkPlayer guest = Network.ConnectRemotePlayer();
        var prefab = ((playerCharInitDestr)Object.FindObjectOfType(typeof(playerCharInitDestr))).playerPrefab;
        // The guest's own player is created as if it had been instantiated remotely at (5, 0, 0).
        var theirs = (Transform)Network.ReceiveInstantiate(guest, prefab, new Vector3(5, 0, 0), Quaternion.identity, 0);
        Host.Frame();
        Assert.Null(theirs.Find("Ragdoll 2d PC").GetComponent<torquePC>()); // j leaves a remote player's body to its owner
        // The camera stays on the local player after the remote one arrives.
        Assert.Same(mine.Find("Ragdoll 2d PC/TORSO_up"), Camera.main.GetComponent<KameraFollow>().watched);
        Network.ReceiveRPC(lobby.networkView, "AddReadyCount", RPCMode.AllBuffered, guest);
        Network.ReceiveRPC(mine.Find("Gun").networkView, "NetworkShoot", RPCMode.OthersBuffered, guest, guest);
        Assert.Null(GameObject.Find("Bullet(Clone)")); // not my gun's shot
        Network.ReceiveRPC(theirs.Find("Gun").networkView, "NetworkShoot", RPCMode.OthersBuffered, guest, guest);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Assert.Equal(1, lobby.readyCount);
        // Five RPCs are buffered after the guest joins, marks itself ready and shoots.
        Assert.Equal(5, Network.bufferedRPCCount);
        Network.DisconnectRemotePlayer(guest);
        Host.Frame();
        // The disconnect removes the guest's objects but leaves the local player.
        Assert.False(theirs);
        Assert.True(mine);
        Assert.Equal(1, lobby.connectedCount);
        Assert.Equal(0, lobby.readyCount); // the other peers are told too
        Assert.Single(Network.sent, r => r.name == "DeductReadyCount");
        Assert.Equal(3, Network.bufferedRPCCount); // the two joins and the leave
    }
}
