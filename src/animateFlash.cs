/*
 * Picks a random colors entry for the Light on wake, then dims it by fraction each second.
 */
using UnityEngine;

public class animateFlash : MonoBehaviour 
{
	public float fraction = 0.1f;
	public Color[] colors;
	
	void Awake () 
	{
		if(colors.Length>0)
			(GetComponent(typeof(Light)) as Light).color= colors[Random.Range(0, colors.Length)];
	}
	
	void Update () 
	{
		light.intensity -= fraction * Time.deltaTime;
	}
}
