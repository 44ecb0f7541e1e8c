/*
 * Serializable record pairing a display name with a network player.
 */
using UnityEngine;

[System.Serializable]
public class PlayerNode 
{
	public string playerName;
	public NetworkPlayer networkPlayer;
}
