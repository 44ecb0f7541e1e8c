/*
 * Checks enemy AI components in the same scripted scene. These cover guns that fire at layer 10
 * targets, ragdoll movement and aiming, random hinge twitches, hit points that disarm an enemy,
 * and level end text. Each test wires references by hand, steps frames with Host and checks clone
 * counts, velocities, colours and destroyed objects. MediumGun builds a complete medium gun that
 * several tests reuse.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class J18_20EnemyTests : Scene
{
    /// <summary>
    /// Returns an array snapshot, so later frames do not change a result already taken.
    /// </summary>
    static GameObject[] Clones(string name) { return Host.Objects.Where(g => g.name == name + "(Clone)").ToArray(); }
    /// <summary>
    /// Every target is named playerTorso and given a box collider. Only its layer and position
    /// vary, so each test controls which layer the gun sees.
    /// </summary>
    static GameObject Target(int layer, Vector3 at) { GameObject t = Obj("playerTorso", at, typeof(BoxCollider)); t.layer = layer; return t; }

    /// <summary>
    /// The gun starts at the origin facing +z with every prefab and a sound clip set. The parent
    /// argument lets tests attach it to an enemy or pass null.
    /// </summary>
    static ai_gun_MediumDifficulty MediumGun(Transform parent)
    {
        GameObject go = Obj("gun", Vector3.zero, typeof(AudioSource), typeof(ai_gun_MediumDifficulty));
        go.transform.parent = parent;
        var gun = go.GetComponent<ai_gun_MediumDifficulty>();
        gun.bullet = Prefab("bullet", typeof(Bulletismo)).transform;
        gun.smokeFire = Prefab("smoke", typeof(inkSparks)).transform;
        gun.flashPrefab = Prefab("flash", typeof(inkSparks)).transform;
        gun.slug = Prefab("slug", typeof(BoxCollider), typeof(Rigidbody)).transform;
        gun.shootSounds = new[] { new AudioClip() };
        return gun;
    }

    [Fact]
    public void J18_medium_gun_fires_at_a_layer_10_target_after_its_reflexes()
    {
        MediumGun(null);
        Target(10, new Vector3(0, 0, 5));
        // No bullet in the first 90 frames and exactly one by frame 110 places the gun's reflex
        // delay between the two checks.
        Host.Frames(90);
        Assert.Empty(Clones("bullet"));
        Host.Frames(20);
        GameObject bullet = Assert.Single(Clones("bullet"));
        Assert.Single(Clones("slug"));
        // AudioSource.played records each played clip, so a single entry means exactly one shot
        // sound.
        Assert.Single(AudioSource.played);
        Host.Frames(10);
        Assert.True(bullet.transform.position.z > 1f);
    }

    [Fact]
    public void J18_a_gun_fires_only_at_layer_10_on_its_line_of_sight()
    {
        var gun = Obj("gun", Vector3.zero, typeof(ai_gun_HighDifficulty)).GetComponent<ai_gun_HighDifficulty>();
        gun.bullet = Prefab("bullet", typeof(Bulletismo)).transform;
        gun.smokeFire = Prefab("smoke", typeof(inkSparks)).transform;
        // A layer 0 box sits in front at z 5 and the layer 10 player sits behind at z -5. Neither
        // case may draw fire during the first ten frames.
        Target(0, new Vector3(0, 0, 5));
        GameObject player = Target(10, new Vector3(0, 0, -5));
        Host.Frames(10);
        Assert.Empty(Clones("bullet"));
        // Moving the player onto the forward line at z 8 must produce five bullets in five frames,
        // one per frame.
        player.transform.position = new Vector3(0, 0, 8);
        Host.Frames(5);
        Assert.Equal(5, Clones("bullet").Length);
        // Three units off the forward line the player is out of sight, so the count must stay at
        // five.
        player.transform.position = new Vector3(3, 0, 8);
        Host.Frames(5);
        Assert.Equal(5, Clones("bullet").Length);
        // Turned to aim along +x, it fires along +x.
        gun.transform.rotation = Quaternion.Euler(0, 90, 0);
        player.transform.position = new Vector3(8, 0, 0);
        Host.Frame();
        GameObject bullet = Clones("bullet").Last();
        Host.Frames(3);
        Assert.True(bullet.transform.position.x > 0.3f && Mathf.Abs(bullet.transform.position.z) < 0.01f);
    }

    [Fact]
    public void J19_enemy_rolls_toward_a_far_player_and_backs_off_a_near_one()
    {
        // A fixed seed makes the Random calls in aim_movement repeat from run to run.
        UnityEngine.Random.seed = 3;
        Floor();
        var enemy = new GameObject("Enemy");
        GameObject torso = Body("torso", new Vector3(0, 0.5f, 0), enemy.transform);
        GameObject leg = Body("leg", new Vector3(1, 0.5f, 0), enemy.transform);
        torso.AddComponent<Contact>();
        leg.AddComponent<Contact>();
        // The player starts 30 away along +x. The torso must move toward it and the leg must spin
        // with negative z, which rolls toward +x.
        GameObject player = Obj("playerCore", new Vector3(30, 0.5f, 0));
        var ai = enemy.AddComponent<aim_movement>();
        ai.defParts = new[] { leg.rigidbody };
        ai.movingPart = torso.rigidbody;
        ai.playerCore = player.transform;
        Host.Frames(30);
        Assert.True(torso.rigidbody.velocity.x > 0.1f);
        Assert.True(leg.rigidbody.angularVelocity.z < 0f);
        // At distance 3 the player is near, so both signs must flip: the torso moves away and the
        // leg spins the other way.
        player.transform.position = new Vector3(3, 0.5f, 0);
        Host.Frames(60);
        Assert.True(torso.rigidbody.velocity.x < 0f);
        Assert.True(leg.rigidbody.angularVelocity.z > 0f);
    }

    [Fact]
    public void J19_aim_pulls_the_arm_toward_the_player_while_right_mouse_is_held_or_time_is_slow()
    {
        MainCamera(new Vector3(0, 0, -10));
        GameObject arm = Body("arm", Vector3.zero), shoulder = Body("shoulder", new Vector3(1, 0, 0));
        arm.rigidbody.useGravity = shoulder.rigidbody.useGravity = false;
        var aim = Obj("enemy", Vector3.zero, typeof(ai_aim)).GetComponent<ai_aim>();
        aim.movingPart = arm.rigidbody;
        aim.counterPart = shoulder.rigidbody;
        aim.wzgledemTrans = arm.transform;
        aim.targetPlayersBodyPart = Obj("playerHead", new Vector3(0, 5, 0)).transform;
        // With the right mouse button up and time at normal speed, the arm must stay still.
        Host.Frames(5);
        Assert.Equal(Vector3.zero, arm.rigidbody.velocity);
        Device.SetMouseButton(1, true);
        Host.Frames(5);
        // With the right button held, the arm is pulled up toward the head at y 5 and the shoulder
        // moves down in return.
        Assert.True(arm.rigidbody.velocity.y > 0f && shoulder.rigidbody.velocity.y < 0f);
        Device.SetMouseButton(1, false);
        // After release the gravity-free arm keeps a constant velocity, which shows no force is
        // applied. Slowing time to 0.5 must make its velocity change again.
        Host.Frames(2);
        Vector3 held = arm.rigidbody.velocity;
        Host.Frames(5);
        Assert.Equal(held, arm.rigidbody.velocity);
        Time.timeScale = 0.5f;
        Host.Frames(5);
        Assert.NotEqual(held, arm.rigidbody.velocity);
    }

    [Fact]
    public void J19_twitches_swing_the_hinges_to_a_random_angle_until_Death_makes_them_limp_and_red()
    {
        GameObject enemy = Obj("Enemy", Vector3.zero, typeof(MeshRenderer));
        GameObject hip = Body("hip", Vector3.zero, enemy.transform);
        // The hip is kinematic so the hinge swings only the limb. The hinge axis is forward, so
        // angles are measured about z.
        hip.rigidbody.isKinematic = true;
        GameObject limb = Body("limb", new Vector3(0, 1, 0), enemy.transform);
        limb.rigidbody.useGravity = false;
        var hinge = limb.AddComponent<HingeJoint>();
        hinge.connectedBody = hip.rigidbody;
        hinge.axis = Vector3.forward;
        var twitches = enemy.AddComponent<random_twitches>();
        UnityEngine.Random.seed = 5;
        Host.Frames(100);
        Assert.True(hinge.useSpring);
        // InRange is inclusive, so the random angle must lie from -60 to 59 and must not be 0.
        Assert.InRange(twitches.randomAngle, -60, 59);
        Assert.NotEqual(0, twitches.randomAngle);
        // The spring target must equal the chosen angle, and the hinge must reach it to one
        // decimal place.
        Assert.Equal(twitches.randomAngle, hinge.spring.targetPosition);
        Assert.Equal(twitches.randomAngle, hinge.angle, 1);
        // Death must turn the spring off, turn the enemy red and remove the twitches component
        // itself.
        twitches.Death();
        Host.Frame();
        Assert.False(hinge.useSpring);
        Assert.Equal(Color.red, enemy.renderer.material.color);
        Assert.False(twitches);
    }

    [Fact]
    public void J20_damage_to_zero_kills_and_disarms_the_enemy_and_the_level_is_won()
    {
        GameObject enemy = Obj("Enemy", Vector3.zero, typeof(random_twitches));
        GameObject bar = Obj("hpBar", new Vector3(0, 3, 0));
        bar.transform.parent = enemy.transform;
        // The bar's x scale stands for hit points, starting at 9.
        bar.transform.localScale = new Vector3(9, 1, 1);
        ai_gun_MediumDifficulty gun = MediumGun(enemy.transform);
        var hp = enemy.AddComponent<HitPointsScript>();
        hp.hp = bar.transform;
        hp.gunWithScriptToDestroy = gun.transform;
        hp.gunScriptName = "ai_gun_MediumDifficulty";
        hp.scriptsToDestroy = new MonoBehaviour[] { enemy.GetComponent<random_twitches>() };
        GameObject text = Obj("text", Vector3.zero, typeof(TextMesh));
        var level = Obj("level", Vector3.zero, typeof(openPassage)).GetComponent<openPassage>();
        level.text = text.transform;
        level.hpEnemy = bar.transform;
        level.hpPlayer = Obj("playerHp", Vector3.zero).transform;
        Host.Frame();
        // Damage of 4 takes the bar from 9 to 5. The level text must stay empty while the enemy
        // lives.
        hp.AddDamage(4);
        Host.Frame();
        Assert.Equal(5f, bar.transform.localScale.x);
        Assert.Equal("", text.GetComponent<TextMesh>().text);
        // Damage of 9 against 5 remaining hit points must leave the bar at 0, not below it, right
        // after the call.
        hp.AddDamage(9);
        Assert.Equal(0f, bar.transform.localScale.x);
        // Within ten frames the bar and gun script must be destroyed and the twitches removed. The
        // gun must also be detached from the enemy and falling, and the level must show "victory".
        Host.Frames(10);
        Assert.False(bar);
        Assert.False(gun);
        Assert.Null(enemy.GetComponent<random_twitches>());
        Assert.Null(gun.transform.parent);
        Assert.True(gun.rigidbody.velocity.y < 0f);
        Assert.Equal("victory", text.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void J20_a_jointed_gun_is_broken_off_but_stays_parented()
    {
        GameObject enemy = Obj("Enemy", Vector3.zero);
        GameObject gun = Body("gun", Vector3.zero, enemy.transform);
        // A FixedJoint attaches the gun. After lethal damage the joint and gun script must be
        // removed, the gun must keep exactly one Rigidbody and stay parented, and the hit-point
        // script must destroy itself.
        gun.AddComponent<FixedJoint>();
        gun.AddComponent<ai_gun_HighDifficulty>();
        var hp = enemy.AddComponent<HitPointsScript1a>();
        hp.hp = Obj("hpBar", Vector3.zero).transform;
        hp.gunWithScriptToDestroy = gun.transform;
        hp.gunScriptName = "ai_gun_HighDifficulty";
        hp.scriptsToDestroy = new MonoBehaviour[0];
        Host.Frame();
        hp.AddDamage(9);
        Host.Frame();
        Assert.Null(gun.GetComponent<FixedJoint>());
        Assert.Null(gun.GetComponent<ai_gun_HighDifficulty>());
        Assert.Single(gun.GetComponents<Rigidbody>());
        Assert.Same(enemy.transform, gun.transform.parent);
        Assert.False(hp);
    }

    [Fact]
    public void J20_only_the_player_kills_by_touch_and_a_red_head_disarms_the_enemy()
    {
        GameObject enemy = Obj("Enemy", Vector3.zero, typeof(MeshRenderer), typeof(random_twitches));
        GameObject head = Body("head", new Vector3(0, 1, 0), enemy.transform);
        head.rigidbody.isKinematic = true;
        head.AddComponent<MeshRenderer>();
        head.AddComponent<DestroyScript>().defunctionalColor = Color.red;
        GameObject heart = Body("heart", new Vector3(5, 1, 0), enemy.transform);
        heart.rigidbody.isKinematic = true;
        heart.AddComponent<MeshRenderer>();
        heart.AddComponent<destroyable>().additionallyInformAScriptOfDeath = false;
        ai_gun_MediumDifficulty gun = MediumGun(enemy.transform);
        var dead = enemy.AddComponent<ai_deadWhenShotInTheHead>();
        dead.head = head.transform;
        dead.gun = gun.transform;
        dead.scripts = new MonoBehaviour[0];
        // A crate that is not tagged Player lands on the kinematic head first. After 40 frames the
        // gun and twitches must be untouched.
        GameObject crate = Body("crate", new Vector3(0, 2.5f, 0));
        Host.Frames(40);
        // Removing the crate clears the line above the head, so the fist dropped at the same x can
        // reach it.
        UnityEngine.Object.Destroy(crate);
        Assert.True(gun);
        Assert.True(enemy.GetComponent<random_twitches>());
        // The fist falls onto the head and the foot onto the heart, both tagged Player. The head's
        // red colour spreads to the enemy, disarms it and removes both scripts, and the heart is
        // destroyed.
        Body("fist", new Vector3(0, 4, 0)).tag = "Player";
        Body("foot", new Vector3(5, 3, 0)).tag = "Player";
        Host.Frames(40);
        Assert.Equal(Color.red, head.renderer.material.color);
        Assert.Equal(Color.red, enemy.renderer.material.color);
        Assert.Null(enemy.GetComponent<random_twitches>());
        Assert.False(gun);
        Assert.False(dead);
        Assert.False(heart);
    }

    [Fact]
    public void J20_the_level_ends_only_when_every_marked_enemy_is_gone_or_the_player_is()
    {
        GameObject text = Obj("text", Vector3.zero, typeof(TextMesh));
        GameObject a = Obj("hpEnemy", Vector3.zero), b = Obj("hpEnemy2", Vector3.zero);
        var level = Obj("level", Vector3.zero, typeof(openPassage1)).GetComponent<openPassage1>();
        level.text = text.transform;
        level.hpEnemy = a.transform;
        level.hpEnemy2 = b.transform;
        level.hpPlayer = Obj("playerHp", Vector3.zero).transform;
        // Removing only one of the two marked enemy bars must not end the level.
        UnityEngine.Object.Destroy(a);
        Host.Frames(2);
        Assert.Equal("", text.GetComponent<TextMesh>().text);
        // Removing the player's bar must show "defeat" and destroy the level component.
        UnityEngine.Object.Destroy(level.hpPlayer.gameObject);
        Host.Frames(2);
        Assert.Equal("defeat", text.GetComponent<TextMesh>().text);
        Assert.False(level);
    }
}
