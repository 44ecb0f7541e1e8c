/*
 * Spawns the local player's networked character and shows the connection state. Awake resumes the
 * network message queue. OnNetworkLoadedLevel spawns playerPrefab at this transform in group 0.
 * OnGUI shows the status, ping and connection count, with buttons to disconnect or go back to the
 * previous scene. When a player disconnects, their group-0 buffered RPCs and their network objects
 * are removed.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class playerCharInitDestr : MonoBehaviour
{
    public string gameName;

    public Transform playerPrefab;

    public playerCharInitDestr()
    {
        this.gameName = "Example1";
    }

    public virtual void Awake()
    {
        // Resumes processing of incoming network messages, which is held back while this flag is
        // false.
        Network.isMessageQueueRunning = true;
    }

    public virtual void OnGUI()
    {
        if (Network.peerType == NetworkPeerType.Disconnected)
        {
            GUILayout.Label("Connection status: We've (been) disconnected");
            if (GUILayout.Button("Back to main menu"))
            {
                // Loads the scene whose build index is one below the current one, so this relies
                // on build order.
                Application.LoadLevel(Application.loadedLevel - 1);
            }
        }
        else
        {
            if (Network.peerType == NetworkPeerType.Connecting)
            {
                GUILayout.Label("Connection status: Connecting");
            }
            else if (Network.peerType == NetworkPeerType.Client)
            {
                GUILayout.Label("Connection status: Client!");
                // For a client, connections[0] is the server.
                GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition("Ping to server: ", Network.GetAveragePing(Network.connections[0])));
            }
            else if (Network.peerType == NetworkPeerType.Server)
            {
                GUILayout.Label("Connection status: Server!");
                GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition("Connections: ", Network.connections.Length));
                if (Network.connections.Length >= 1)
                {
                    // Guarded by the count check so that connections[0] exists.
                    GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition("Ping to first player: ", Network.GetAveragePing(Network.connections[0])));
                }
            }
            if (GUILayout.Button("Disconnect"))
            {
                // The argument is the timeout in milliseconds for notifying peers of the
                // disconnect.
                Network.Disconnect(200);
            }
        }
    }

    public virtual void OnNetworkLoadedLevel()
    {
        Network.Instantiate(this.playerPrefab, this.transform.position, this.transform.rotation, 0);
    }

    public virtual void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log("Server destroying player");
        // Group 0 matches the group used by Network.Instantiate, so the buffered instantiation of
        // that player's character is also dropped and late joiners do not recreate it.
        Network.RemoveRPCs(player, 0);
        Network.DestroyPlayerObjects(player);
    }

    public virtual void Main()
    {
    }
}
