using UnityEngine;
using System.Collections;

/**
 * Menu level script that starts a network game: it starts a server or connects to one, then loads
 * the next level and sends OnNetworkLoadedLevel to its objects. It stays for the session.
 */

public class NetworkMenu : MonoBehaviour {

	public string address = "127.0.0.1";
	public int port = 25000;

	public void OnGUI()
	{
		if (Network.peerType != NetworkPeerType.Disconnected) return;
		address = GUILayout.TextField(address);
		if (GUILayout.Button("Start server")) Network.InitializeServer(32, port, false);
		if (GUILayout.Button("Connect")) Network.Connect(address, port);
	}

	public void OnServerInitialized() { StartCoroutine(LoadGame()); }

	public void OnConnectedToServer() { StartCoroutine(LoadGame()); }

	public void OnDisconnectedFromServer(NetworkDisconnection info) { Destroy(gameObject); }

	IEnumerator LoadGame()
	{
		DontDestroyOnLoad(this);
		Application.LoadLevel(Application.loadedLevel + 1);
		//the level is there once the frames of its load are over
		yield return null;
		yield return null;
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("OnNetworkLoadedLevel", null, SendMessageOptions.DontRequireReceiver);
	}
}
