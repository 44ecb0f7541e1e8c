// Stand-in for the engine's legacy networking (UnityEngine), in one process: this peer starts a server
// or connects; host calls stand in for remote players joining and leaving; RPCs run on this peer where
// their mode includes it and buffered ones are kept. Nothing is sent over a wire. Written for this
// project's scripts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, AlreadyConnectedToAnotherServer = -1 }
    public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
    public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }

    public struct NetworkPlayer
    {
        internal int index;
        internal NetworkPlayer(int index) { this.index = index; }
        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }
        public override bool Equals(object o) { return o is NetworkPlayer p && p.index == index; }
        public override int GetHashCode() { return index; }
        public override string ToString() { return index.ToString(); }
    }

    public struct NetworkMessageInfo { public NetworkPlayer sender; }

    public class NetworkView : Behaviour
    {
        public int group;
        [NonSerialized] internal NetworkPlayer ownerPlayer;
        public NetworkPlayer owner { get { return ownerPlayer; } }
        public bool isMine { get { return ownerPlayer == Network.player; } }

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            bool here = mode == RPCMode.All || mode == RPCMode.AllBuffered || mode == RPCMode.Server && Network.isServer;
            if (((int)mode & 4) != 0) Network.buffered.Add(new Network.BufferedRpc { view = this, name = name, args = args, sender = Network.player, group = group });
            if (mode != RPCMode.Server || !Network.isServer) Network.Send(this, name, args);
            if (here) Network.Run(this, name, args, Network.player);
        }
    }

    public static class Network
    {
        public class SentRpc { public NetworkView view; public string name; public object[] args; }
        internal class BufferedRpc : SentRpc { public NetworkPlayer sender; public int group; }
        internal static readonly List<BufferedRpc> buffered = new List<BufferedRpc>();
        /// <summary>The RPCs this peer sent to other peers, as the host can read them.</summary>
        public static readonly List<SentRpc> sent = new List<SentRpc>();
        static readonly List<NetworkPlayer> players = new List<NetworkPlayer>();
        static int nextPlayer;

        public static NetworkPeerType peerType { get; private set; }
        public static NetworkPlayer player { get; private set; }
        public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
        public static bool isMessageQueueRunning = true;
        public static NetworkPlayer[] connections { get { return players.ToArray(); } }

        internal static void Reset()
        {
            buffered.Clear(); sent.Clear(); players.Clear(); nextPlayer = 0;
            peerType = NetworkPeerType.Disconnected; player = new NetworkPlayer(0); isMessageQueueRunning = true;
        }

        static void SendAll(string message, object value)
        {
            foreach (GameObject go in Host.AllObjects()) Host.Send(go, message, value);
        }

        /// <summary>
        /// The connection limit, port and NAT flag are not used in this stub, which opens no
        /// socket, unlike the engine, which listens on that port for up to that many clients.
        /// </summary>
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat = false)
        {
            if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
            nextPlayer = 1;
            player = new NetworkPlayer(0);
            peerType = NetworkPeerType.Server;
            SendAll("OnServerInitialized", null);
            return NetworkConnectionError.NoError;
        }

        /// <summary>Connects to a server at an address; in one process a server of this machine always answers, any other address fails.</summary>
        public static NetworkConnectionError Connect(string ip, int remotePort)
        {
            // The port is not used in this stub, unlike the engine, which connects to that port on
            // the server.
            if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
            if (ip != "127.0.0.1" && ip != "localhost")
            {
                SendAll("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
                return NetworkConnectionError.ConnectionFailed;
            }
            players.Clear(); players.Add(new NetworkPlayer(0));
            player = new NetworkPlayer(1); nextPlayer = 2;
            peerType = NetworkPeerType.Client;
            SendAll("OnConnectedToServer", null);
            return NetworkConnectionError.NoError;
        }

        /// <summary>
        /// The timeout is ignored in this stub, unlike the engine, which waits up to that many
        /// milliseconds to send the disconnect notice.
        /// </summary>
        public static void Disconnect(int timeout = 200)
        {
            if (peerType == NetworkPeerType.Disconnected) return;
            bool wasServer = isServer;
            peerType = NetworkPeerType.Disconnected;
            players.Clear(); buffered.Clear();
            SendAll("OnDisconnectedFromServer", wasServer ? NetworkDisconnection.Disconnected : NetworkDisconnection.LostConnection);
        }

        /// <summary>Host call: a remote player joins this server; returns that player.</summary>
        public static NetworkPlayer ConnectRemotePlayer()
        {
            var p = new NetworkPlayer(nextPlayer++);
            players.Add(p);
            if (isServer) SendAll("OnPlayerConnected", p);
            return p;
        }
        /// <summary>Host call: a remote player leaves this server.</summary>
        public static void DisconnectRemotePlayer(NetworkPlayer p)
        {
            if (!players.Remove(p)) return;
            if (isServer) SendAll("OnPlayerDisconnected", p);
        }
        /// <summary>Host call: a remote player sends an RPC in a mode; it runs here where the mode includes this peer, and a buffered one is kept as that player's.</summary>
        public static void ReceiveRPC(NetworkView view, string name, RPCMode mode, NetworkPlayer sender, params object[] args)
        {
            if (((int)mode & 4) != 0) buffered.Add(new BufferedRpc { view = view, name = name, args = args, sender = sender, group = view.group });
            if (mode != RPCMode.Server || isServer) Run(view, name, args, sender);
        }

        internal static void Send(NetworkView view, string name, object[] args)
        {
            if (peerType != NetworkPeerType.Disconnected) sent.Add(new SentRpc { view = view, name = name, args = args });
        }

        internal static void Run(NetworkView view, string name, object[] args, NetworkPlayer sender)
        {
            if (view == null || view.destroyed) return;
            var info = new NetworkMessageInfo { sender = sender };
            foreach (MonoBehaviour mb in view.gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.IsDefined(typeof(RPC), true));
                if (m == null) continue;
                object[] call = m.GetParameters().Length == args.Length + 1 ? args.Concat(new object[] { info }).ToArray() : args;
                try { m.Invoke(mb, call); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
            Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to '" + view.name + "'");
        }

        /// <summary>The RPCs kept for players who join later.</summary>
        public static int bufferedRPCCount { get { return buffered.Count; } }
        public static void RemoveRPCs(NetworkPlayer p) { buffered.RemoveAll(b => b.sender == p); }
        public static void RemoveRPCs(NetworkPlayer p, int group) { buffered.RemoveAll(b => b.sender == p && b.group == group); }

        /// <summary>
        /// This stub makes the copy only on this peer and adds nothing to sent or buffered, unlike
        /// the engine, which sends a network instantiation to the other peers and buffers it for
        /// players who join later.
        /// </summary>
        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Spawn(prefab, position, rotation, group, player); }
        /// <summary>Host call: a remote player's Network.Instantiate reaches this peer; the copy's views are that player's.</summary>
        public static Object ReceiveInstantiate(NetworkPlayer sender, Object prefab, Vector3 position, Quaternion rotation, int group) { return Spawn(prefab, position, rotation, group, sender); }
        static Object Spawn(Object prefab, Vector3 position, Quaternion rotation, int group, NetworkPlayer owner)
        {
            Object copy = Object.Instantiate(prefab, position, rotation);
            GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
            foreach (NetworkView v in go.GetComponentsInChildren<NetworkView>()) { v.ownerPlayer = owner; v.group = group; }
            // The info's sender is left at its default, player 0, whoever made the copy, unlike
            // the engine, which gives the player who instantiated it.
            var info = new NetworkMessageInfo();
            foreach (Transform t in go.transform.Hierarchy().ToList()) Host.Send(t.gameObject, "OnNetworkInstantiate", info);
            return copy;
        }
        public static void DestroyPlayerObjects(NetworkPlayer p)
        {
            foreach (NetworkView v in Host.Behaviours().OfType<NetworkView>().Where(v => v.owner == p).ToList()) Object.Destroy(v.transform.root.gameObject);
        }

        /// <summary>The time in milliseconds of a message's round trip to the player, measured in this process.</summary>
        public static int GetAveragePing(NetworkPlayer p)
        {
            // Only a list lookup is timed, so a known player gives about 0 milliseconds, unlike
            // the engine, which reports the measured network round trip; an unknown player gives
            // -1.
            var watch = Stopwatch.StartNew();
            bool known = players.Contains(p) || p == player;
            watch.Stop();
            return known ? (int)watch.ElapsedMilliseconds : -1;
        }
    }
}
