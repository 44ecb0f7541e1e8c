/*
 * Serializable pairing of a username with its network player.
 */
using UnityEngine;

[System.Serializable]
public class PlayerInfo{
	
	public string username;
	public NetworkPlayer player;
	
}
