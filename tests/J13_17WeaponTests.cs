/*
 * Checks weapon, effect and destructible components inside a scripted scene. Each test builds
 * objects with the Scene helpers Obj, Prefab and Body, drives input through Device and steps time
 * with Host. It then checks results by looking up instantiated prefabs by name with the "(Clone)"
 * suffix. PcGun, Fireworks and ShellsUntilAllEnd build and measure shared setups. Assert.True and
 * Assert.False on a GameObject or component use Unity's bool conversion, which is false once the
 * object is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J13_17WeaponTests : Scene
{
    /// <summary>
    /// Matches names exactly and counts only objects the host holds at the moment of the call, so
    /// clone names must include the "(Clone)" suffix.
    /// </summary>
    static int Count(string name) { return Host.Objects.Count(g => g.name == name); }
    /// <summary>
    /// The button is held for one frame and released on the next, so two Click calls in a row
    /// register as two separate presses rather than one long hold.
    /// </summary>
    static void Click() { Device.SetMouseButton(0, true); Host.Frame(); Device.SetMouseButton(0, false); Host.Frame(); }

    /// <summary>
    /// Builds a gun at height 2 with every prefab field ShootGunPC uses. Turning gravity off keeps
    /// the gun in place, so later angular velocity comes only from the shot's kick. The AudioSource
    /// lets the test count played sounds.
    /// </summary>
    static ShootGunPC PcGun()
    {
        GameObject gun = Obj("Gun", new Vector3(0, 2, 0), typeof(Rigidbody), typeof(AudioSource), typeof(ShootGunPC));
        gun.rigidbody.useGravity = false;
        var shoot = gun.GetComponent<ShootGunPC>();
        shoot.shootSounds = new[] { new AudioClip() };
        shoot.bullet = Prefab("Bullet", typeof(BoxCollider), typeof(Bulletismo)).transform;
        shoot.smokeFire = Prefab("Smoke", typeof(inkSparks)).transform;
        shoot.slug = Prefab("Slug", typeof(BoxCollider), typeof(Rigidbody)).transform;
        return shoot;
    }

    [Fact]
    public void J13_a_left_click_fires_a_bullet_forward_with_sound_smoke_slug_and_kick()
    {
        ShootGunPC gun = PcGun();
        Host.Frame();
        Click();
        Host.Frames(10);
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        // The gun sits at z 0, so a bullet past z 1.5 after ten frames has travelled forward along
        // +z.
        Assert.True(bullet.transform.position.z > 1.5f);
        Assert.Equal(1, gun.audio.timesPlayed);
        Assert.True(GameObject.Find("Slug(Clone)").rigidbody.velocity.y > 0f);
        // The kick shows up as positive spin about z for this gun type. The GunShoot test below
        // expects the opposite sign.
        Assert.True(gun.rigidbody.angularVelocity.z > 0f);
        Host.Frames(150);
        // After 150 more frames both the bullet and every smoke clone are expected to be gone.
        Assert.False(bullet);
        Assert.Equal(0, Count("Smoke(Clone)"));
        // A gun turned to aim along +x fires along +x.
        gun.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Clearing the spin left by the first kick keeps the gun's heading at exactly 90 degrees
        // while the second bullet flies. The tight z tolerance below depends on that.
        gun.rigidbody.angularVelocity = Vector3.zero;
        Click();
        Host.Frames(10);
        // Measuring from the gun's own position makes the check independent of where the gun has
        // drifted. The shot must go more than 1.5 along x with under 0.01 of z.
        Vector3 shot = GameObject.Find("Bullet(Clone)").transform.position - gun.transform.position;
        Assert.True(shot.x > 1.5f && Mathf.Abs(shot.z) < 0.01f);
    }

    [Fact]
    public void J13_ShootGunPC_and_gun3d_ignore_clicks_until_delayShot_has_passed()
    {
        MainCamera(new Vector3(0, 0, -10));
        // Both guns get the same 0.5 delay, so one Host.Frames call lets both delays run out
        // together.
        PcGun().delayShot = 0.5f;
        var gun = Obj("Gun3d", new Vector3(5, 2, 0), typeof(gun3d)).GetComponent<gun3d>();
        gun.delayShot = 0.5f;
        gun.bullet = Prefab("Bullet3d", typeof(bulletismo3d)).transform;
        gun.smokeFire = Prefab("Smoke", typeof(inkSparks)).transform;
        Host.Frame();
        // The second click comes only two frames after the first, so it falls inside the delay and
        // each gun must still have exactly one bullet.
        Click();
        Click();
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.Equal(1, Count("Bullet3d(Clone)"));
        Host.Frames(25);
        Click();
        Assert.Equal(2, Count("Bullet(Clone)"));
        Assert.Equal(2, Count("Bullet3d(Clone)"));
    }

    [Fact]
    public void J13_two_bb_Guns_fire_each_on_its_own_players_button()
    {
        // A single smoke prefab is shared by both guns, while each gun gets its own bullet prefab
        // so its shots can be counted separately.
        Transform smoke = Prefab("Smoke", typeof(inkSparks)).transform;
        var guns = new bb_Gun[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject go = Obj("Gun" + i, new Vector3(5 * i, 2, 0), typeof(Rigidbody), typeof(bb_Gun));
            go.rigidbody.useGravity = false;
            guns[i] = go.GetComponent<bb_Gun>();
            guns[i].bullet = Prefab("Bullet" + i, typeof(Bulletismo)).transform;
            guns[i].smokeFire = smoke;
        }
        guns[1].secondPlayer = true;
        Host.Frame();
        // A left click belongs to the first player, so only gun 0 fires. ButtonX2 then fires only
        // gun 1, and gun 0's count stays at 1.
        Click();
        Assert.Equal(1, Count("Bullet0(Clone)"));
        Assert.Equal(0, Count("Bullet1(Clone)"));
        Device.Press("ButtonX2");
        Host.Frame();
        Assert.Equal(1, Count("Bullet0(Clone)"));
        Assert.Equal(1, Count("Bullet1(Clone)"));
    }

    [Fact]
    public void J13_AimAndShoot_aims_with_the_right_stick_while_RB_is_held_settles_straight_and_fires_forward()
    {
        GameObject weapon = Obj("weapon", new Vector3(0, 2, 0), typeof(Weapons));
        weapon.GetComponent<Weapons>().ammo = Prefab("Ammo", typeof(Rigidbody)).transform;
        Obj("player", Vector3.zero, typeof(AimAndShoot)).GetComponent<AimAndShoot>().weapon = weapon.transform;
        // RB is held and the right stick is pushed fully along X for 150 frames. The weapon's
        // local rotation must settle within 1 degree of a 45 degree yaw.
        Device.Press("RB");
        Device.SetAxis("RAnalX", 1);
        Host.Frames(150);
        Assert.True(Quaternion.Angle(weapon.transform.localRotation, Quaternion.Euler(0, 45, 0)) < 1f);
        // Once RB is released, the rotation must settle back within 1 degree of identity. The
        // click after that must launch ammo faster than 30 along +z.
        Device.Release("RB");
        Host.Frames(150);
        Assert.True(Quaternion.Angle(weapon.transform.localRotation, Quaternion.identity) < 1f);
        Click();
        Assert.True(GameObject.Find("Ammo(Clone)").rigidbody.velocity.z > 30f);
    }

    [Fact]
    public void J14_ButtonX_fires_GunShoot_bullet_forward_and_kicks_the_gun_back()
    {
        GameObject gun = Obj("Gun", new Vector3(0, 2, 0), typeof(Rigidbody), typeof(GunShoot));
        gun.rigidbody.useGravity = false;
        var shoot = gun.GetComponent<GunShoot>();
        shoot.bullet = Prefab("Bullet", typeof(BoxCollider), typeof(Bulletismo2ForBetterPartis)).transform;
        shoot.smokeFire = Prefab("Smoke", typeof(inkSparks)).transform;
        // Shooting, turned to aim along +x, fires its Bullet shell the same way.
        GameObject shooter = Obj("Shooter", new Vector3(0, 5, 0), typeof(Shooting));
        shooter.transform.rotation = Quaternion.Euler(0, 90, 0);
        shooter.GetComponent<Shooting>().prefBullet = Prefab("Shell", typeof(Bullet)).transform;
        Host.Frame();
        Device.Press("ButtonX");
        Host.Frames(10);
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.True(GameObject.Find("Bullet(Clone)").transform.position.z > 1.5f);
        // This gun's kick spins it the opposite way to ShootGunPC, so the test expects negative z
        // angular velocity.
        Assert.True(gun.rigidbody.angularVelocity.z < 0f);
        Vector3 shell = GameObject.Find("Shell(Clone)").transform.position;
        Assert.True(shell.x > 0.5f && Mathf.Abs(shell.z - 2.5f) < 0.01f);
    }

    [Fact]
    public void J15_Dust_throws_sparks_where_it_lands_and_where_it_leaves_and_they_fade()
    {
        Floor();
        GameObject body = Body("Crate", new Vector3(3, 0.8f, 0));
        // The crate starts 0.8 above the floor and falls onto it. Its first spark must appear
        // exactly at (3, 0, 0), directly under it.
        body.AddComponent<Dust>().inkSparks = Prefab("Ink", typeof(inkSparks)).transform;
        Host.Frames(15);
        GameObject landed = GameObject.Find("Ink(Clone)");
        Assert.Equal(new Vector3(3, 0, 0), landed.transform.position);
        // With gravity off and an upward speed of 4, the crate leaves the floor within three
        // frames. That must add a second spark at x 3, already above height 0.5.
        body.rigidbody.useGravity = false;
        body.rigidbody.velocity = Vector3.up * 4f;
        Host.Frames(3);
        Assert.Equal(2, Count("Ink(Clone)"));
        Vector3 left = Host.Objects.Last(g => g.name == "Ink(Clone)").transform.position;
        Assert.True(left.x == 3f && left.y > 0.5f);
        // After 160 more frames both sparks must have faded and been removed.
        Host.Frames(160);
        Assert.Equal(0, Count("Ink(Clone)"));
    }

    [Fact]
    public void J15_BulletSelfDesc_destroys_its_bullet_after_timeSelfDesc_only_when_set()
    {
        GameObject timed = Obj("Timed", Vector3.zero, typeof(BulletSelfDesc));
        // Only the timed object enables selfDestruct. It must survive 45 frames and be gone by
        // frame 55.
        timed.GetComponent<BulletSelfDesc>().selfDestruct = true;
        GameObject kept = Obj("Kept", Vector3.zero, typeof(BulletSelfDesc));
        Host.Frames(45);
        Assert.True(timed);
        Host.Frames(10);
        Assert.False(timed);
        // The object without selfDestruct survives but loses its BulletSelfDesc component.
        Assert.True(kept);
        Assert.Null(kept.GetComponent<BulletSelfDesc>());
    }

    [Fact]
    public void J16_roznosnik_gives_every_limb_the_Contact_type_and_they_feel_the_floor()
    {
        Floor();
        GameObject ragdoll = Obj("Ragdoll", Vector3.zero);
        // Three limbs are parented to the ragdoll, 2 apart and 0.7 above the floor, so each one
        // lands on it.
        for (int i = 0; i < 3; i++) Body("limb" + i, new Vector3(i * 2, 0.7f, 0), ragdoll.transform);
        // The Contact on the prototype is given to roznosnik. Each limb must end up with its own
        // Contact reporting touching after 15 frames.
        ragdoll.AddComponent<roznosnik>().skryptDoRozniesnienia = Prefab("Proto", typeof(Contact)).GetComponent<Contact>();
        Host.Frames(15);
        foreach (Transform limb in ragdoll.transform) Assert.True(limb.GetComponent<Contact>().touching);
    }

    [Fact]
    public void J16_a_shot_breaks_glass_and_sparks_on_a_solid_wall()
    {
        var sparks = Prefab("Ink", typeof(inkSparks)).transform;
        b glass = Obj("Glass", Vector3.zero, typeof(b)).GetComponent<b>();
        b wall = Obj("Wall", Vector3.zero, typeof(b)).GetComponent<b>();
        // Glass keeps its default settings and must be destroyed by a shot. The wall is set to
        // non-glass and solid, so it must survive and leave a spark at the hit point.
        wall.glass = false; wall.solid = true; wall.inkSparks = sparks;
        glass.Shot(Vector3.zero);
        wall.Shot(new Vector3(0, 1, 0));
        Host.Frame();
        Assert.False(glass);
        Assert.True(wall);
        Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Ink(Clone)").transform.position);
        Host.Frames(155);
        Assert.Equal(0, Count("Ink(Clone)"));
    }

    [Fact]
    public void J16_DestroyyScript1_frees_every_hidden_piece_when_something_enters()
    {
        GameObject crate = Obj("Crate", new Vector3(0, 5, 0), typeof(BoxCollider), typeof(DestroyyScript1));
        // The crate is a trigger, so the ball dropped from 6.2 passes into it instead of bouncing
        // off.
        crate.collider.isTrigger = true;
        // Four inactive pieces are parented to the crate. Once something enters, all four must be
        // active, have no parent, and the crate must be gone.
        for (int i = 0; i < 4; i++) Body("piece", new Vector3(0, 5, 0), crate.transform).SetActive(false);
        Body("Ball", new Vector3(0, 6.2f, 0));
        Host.Frames(10);
        Assert.False(crate);
        Assert.Equal(4, Host.Objects.Count(g => g.name == "piece" && g.transform.parent == null && g.activeSelf));
    }

    /// <summary>
    /// Builds an explosion prefab with a child Sparks emitter and a launcher that references it. It
    /// then places the mouse and clicks once, and returns the explosion clone the click produced.
    /// </summary>
    static ExplosionManager Fireworks(int maxRecursions)
    {
        MainCamera(new Vector3(0, 0, -10));
        GameObject exp = Prefab("Explosion");
        var sparks = new GameObject("Sparks");
        sparks.transform.parent = exp.transform;
        var manager = exp.AddComponent<ExplosionManager>();
        manager.sparks = sparks.AddComponent<ParticleEmitter>();
        manager.maxRecursions = maxRecursions;
        Obj("Launcher", Vector3.zero, typeof(InitExp)).GetComponent<InitExp>().expPrefab = exp.transform;
        Device.mousePosition = new Vector3(512, 384, 0);
        Host.Frame();
        Click();
        return GameObject.Find("Explosion(Clone)").GetComponent<ExplosionManager>();
    }
    /// <summary>
    /// Collects every Turtle seen during 200 frames. The HashSet counts each shell once even though
    /// it stays alive across many frames. Every shell must have ended by the last frame.
    /// </summary>
    static int ShellsUntilAllEnd()
    {
        var seen = new HashSet<GameObject>();
        for (int i = 0; i < 200; i++) { foreach (GameObject g in Host.Objects.Where(g => g.name == "Turtle")) seen.Add(g); Host.Frame(); }
        Assert.Equal(0, Count("Turtle"));
        return seen.Count;
    }

    [Fact]
    public void J17_a_left_click_sets_off_a_firework_whose_shells_burst_split_and_end()
    {
        ExplosionManager fired = Fireworks(2);
        Assert.Equal(new Vector3(0, 0, 7), fired.transform.position);
        Assert.Equal(6, Count("Turtle"));
        // With maxRecursions 2 the count adds up as 6 first shells, 6 × 4 = 24 from their split
        // and 24 × 2 = 48 from the next split, for 78 in all.
        Assert.Equal(6 + 6 * 4 + 6 * 4 * 2, ShellsUntilAllEnd());
        Assert.True(fired.sparks.particleCount > 0);
    }

    [Fact]
    public void J17_shells_split_no_deeper_than_maxRecursions()
    {
        Fireworks(1);
        // With maxRecursions 1 the last generation is dropped, leaving 6 + 24 = 30 shells.
        Assert.Equal(6 + 6 * 4, ShellsUntilAllEnd());
    }
}
