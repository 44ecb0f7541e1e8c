// The host's part of a short run: builds the levels as scene files would hold them, from the real scripts,
// clicks Start Game in the main menu, holds a few keys for some frames of the match and prints the player's pose.
using System;
using UnityEngine;

static class Program
{
    static GameObject Part(string name, Transform parent, Vector3 position, Vector3 size)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = position;
        go.transform.localScale = size;
        go.AddComponent(typeof(BoxCollider));
        go.AddComponent(typeof(Rigidbody));
        go.AddComponent(typeof(Contact));
        return go;
    }

    static void Menu()
    {
        new GameObject("Main menu").AddComponent(typeof(MenuSelectors));
    }

    // The player prefab is an asset out of the scene, so only its copies run.
    static Transform KeyboardPlayer()
    {
        var player = Host.Prefab(new GameObject("Ragdoll PC"));
        var ragdoll = new GameObject("Ragdoll 2d PC");
        ragdoll.transform.parent = player.transform;
        Transform root = ragdoll.transform;
        GameObject torso = Part("TORSO_low", root, new Vector3(0, 2.2f, 0), new Vector3(0.8f, 1.2f, 0.4f));
        Part("head", root, new Vector3(0, 3.1f, 0), new Vector3(0.5f, 0.5f, 0.5f));
        Part("arm_left", root, new Vector3(-0.7f, 2.3f, 0), new Vector3(0.3f, 1f, 0.3f));
        Part("arm_right", root, new Vector3(0.7f, 2.3f, 0), new Vector3(0.3f, 1f, 0.3f));
        Part("leg_left", root, new Vector3(-0.25f, 0.8f, 0), new Vector3(0.3f, 1.6f, 0.3f));
        Part("leg_right", root, new Vector3(0.25f, 0.8f, 0), new Vector3(0.3f, 1.6f, 0.3f));
        var steering = (Cube2dRagDollPC)ragdoll.AddComponent(typeof(Cube2dRagDollPC));
        steering.movingPart = torso.rigidbody;
        steering.movingStrength = 30;
        var torque = (torquePC)ragdoll.AddComponent(typeof(torquePC));
        torque.defParts = new[] { torso.rigidbody };
        torque.impulsiveStrength = -2;
        return player.transform;
    }

    static void GameItself()
    {
        var floor = new GameObject("Floor");
        floor.transform.position = new Vector3(0, -0.5f, 0);
        floor.transform.localScale = new Vector3(200, 1, 10);
        floor.AddComponent(typeof(BoxCollider));

        var cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, -12);
        cam.AddComponent(typeof(Camera));
        cam.AddComponent(typeof(KameraFollow));

        var spawner = new GameObject("Instantiator");
        spawner.SetActive(false);
        var instantiator = (Instantiator)spawner.AddComponent(typeof(Instantiator));
        instantiator.player1KeyboardPrefab = instantiator.player2KeyboardPrefab = KeyboardPlayer();
        instantiator.p2StartingPlace = new Vector3(0, 0, 3); // player 2 on the same keys, in a lane behind
        spawner.SetActive(true);
    }

    static void Main()
    {
        Host.RegisterLevel("Menu", Menu);
        Host.RegisterLevel("GameItself", GameItself);
        Host.LoadLevel("Menu");
        Host.Frame(0.02f);
        GUI.Click("Start Game");
        Host.Frame(0.02f);
        Console.WriteLine("clicked Start Game in the main menu; now playing " + Application.loadedLevelName);
        Transform torso = GameObject.Find("Ragdoll 2d PC/TORSO_low").transform;
        Transform cam = Camera.main.transform;
        var plan = new[] { (KeyCode.RightArrow, 60), (KeyCode.Space, 10), (KeyCode.E, 20), (KeyCode.LeftArrow, 40) };
        foreach (var (key, frames) in plan)
        {
            Console.WriteLine("holding " + key + " for " + frames + " frames");
            Input.device.Press(key);
            for (int i = 0; i < frames; i++)
            {
                Host.Frame(0.02f);
                if (i % 10 == 9)
                    Console.WriteLine("  frame " + Host.frameCount + ": torso at " + torso.position + ", turned " + torso.eulerAngles.z.ToString("F1") + " deg; camera at " + cam.position);
            }
            Input.device.Release(key);
        }
        foreach (Exception e in Host.Exceptions) Console.WriteLine(e.Message);
    }
}
