/*
 * Coroutines that destroy their object after delay seconds. CreationAdvanced first sets the
 * material colour.
 */
using UnityEngine;
using System.Collections;

public class inkSparks : MonoBehaviour {

	public float delay=3f;
	
public IEnumerator Creation(){	
	yield return new WaitForSeconds(delay);
	
	Destroy(gameObject);
}

public IEnumerator CreationAdvanced(Color kolor){
	gameObject.renderer.material.color=kolor;
	
	yield return new WaitForSeconds(delay);
	
	Destroy(gameObject);
}
}
