/*
 * Serializable chat message whose constructor starts both fields empty, not null.
 */
using UnityEngine;

[System.Serializable]
public class ChatEntry 
{
	public ChatEntry ()
	{
		name = string.Empty;
		text = string.Empty;
	}
	
	public string name;
	public string text; 
}
