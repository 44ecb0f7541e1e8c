using UnityEngine;

/**
 * Level script that has the functionality of a network lobby.
 */

public class LOBBY : MonoBehaviour {
	
	//Networking specific variables
	public int connectedCount;
	public int readyCount;
	
	//GUI Specific variables
	private bool enableGUI = false;
	private System.Collections.Generic.List<NetworkPlayer> readyPlayers = new System.Collections.Generic.List<NetworkPlayer>();
	private bool ready = false;
	private string ready_text = "I'm not ready";
	private Rect rect_readyButton = new Rect(105,45,87,22);
	private Rect rect_groupConnection = new Rect(0,0,300,100);
	private Rect rect_connectedField = new Rect(10,10,125,22);
	private Rect rect_readyField = new Rect(10,45,89,22);

/* On server connect/disconnect, this allows for the lobby to maintain up-to-date statistics*/ 

	public void OnServerInitialized ()
	{
		enableGUI = true;
		connectedCount = 0;
		readyCount = 0;
		networkView.RPC("AddConnectedCount",RPCMode.AllBuffered);
	}
	
	public void OnConnectedToServer ()
	{
		enableGUI = true;
	}
	
	public void OnPlayerConnected(NetworkPlayer player)
	{
		networkView.RPC("AddConnectedCount",RPCMode.AllBuffered);
	}

    public void OnPlayerDisconnected(NetworkPlayer player)
    {
		Network.RemoveRPCs(player);
		networkView.RPC("DeductConnectedCount",RPCMode.AllBuffered);
		//a ready player who leaves is counted out; RemoveRPCs took back its buffered AddReadyCount
		if (readyPlayers.Remove(player)) {
			readyCount --;
			networkView.RPC("DeductReadyCount",RPCMode.Others);
		}
    }

/* GUI METHOD */

	public void OnGUI()
	{
	if (enableGUI == true) {
	//begin a group, helps with positioning GUI for different window sizes
	GUI.BeginGroup(rect_groupConnection);
	
	//Number of connected players
	string connectedText = GUI.TextField(rect_connectedField,connectedCount.ToString()+" players connected");
	
	//Number of ready players
	string readyText = GUI.TextField(rect_readyField,readyCount.ToString()+" players ready");
	
	//"I'm ready" Button
	if (GUI.Button(rect_readyButton, ready_text)) {
    	ready = !ready;
		
		//change between ready and not ready
		if (ready == true) {
			ready_text = "I'm ready";
			networkView.RPC("AddReadyCount",RPCMode.AllBuffered);
		}
		else {
			ready_text = "I'm not ready";
			networkView.RPC("DeductReadyCount",RPCMode.AllBuffered);
		}
	}
	
	//end the group
	GUI.EndGroup();
	
		}
	}


/* RPC METHODS */

/* "This server has this many connections" */
    [RPC] 
    public void AddConnectedCount()
    {
        connectedCount ++;
    }
	
    [RPC] 
    public void DeductConnectedCount()
    {
        connectedCount --;
    }
	
	[RPC] 
    public void AddReadyCount(NetworkMessageInfo info)
    {
        readyCount ++;
        readyPlayers.Add(info.sender);
    }
	
	[RPC] 
    public void DeductReadyCount(NetworkMessageInfo info)
    {
        readyCount --;
        readyPlayers.Remove(info.sender);
    }
	
	[RPC] 
    public void ZeroReadyCount()
    {
        readyCount = 0;
    }
	
	[RPC] 
    public void ZeroConnectedCount()
    {
        connectedCount = 0;
    }
	

}
