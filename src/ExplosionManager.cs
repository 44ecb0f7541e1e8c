/*
 * Sets off one firework when the explosion prefab that InitExp spawns appears: Start fires the
 * first shells from its position. Each shell (TurtleManager) reads the shared settings below, asks
 * Burst for sparks along its path and, when its life ends, SpawnTurtle for its children, one
 * recursion deeper, until maxRecursions.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionManager : MonoBehaviour
{
	public Transform turtlePrefab;
	public ParticleEmitter sparks;

	public int startCount = 6;
	public int startChildCount = 4;
	public float startForce = 8;
	public float startDirRnd = 180;

	public int maxRecursions = 2;
	public float turtleLife = 1;
	public float turtleLifeRndPct = 0.2f;
	public float turtleLifeMulti = 0.6f;
	public float turtleDirRndMulti = 0.5f;
	public float turtleCountMulti = 0.5f;
	public Vector3 turtleGravity = new Vector3(0, -3, 0);
	public float sparkSize = 0.3f;

	public virtual void Start ()
	{
		for (int i = 0 ; i < startCount ; i++)
			SpawnTurtle(transform.position, UnityEngine.Random.onUnitSphere, startDirRnd, startChildCount, startForce, 0, turtleLife);
	}

	// Creates one shell at pos: a copy of turtlePrefab when there is one, else a bare body that only
	// turtleGravity pulls, and starts it through Init, which must run before its first Update.
	public virtual void SpawnTurtle (Vector3 pos, Vector3 dir, float dirRnd, int childCount, float force, int ri, float life)
	{
		GameObject shell;
		if (turtlePrefab) 
			shell = ((Transform)Instantiate(turtlePrefab, pos, Quaternion.identity)).gameObject;
		else 
		{
			shell = new GameObject("Turtle");
			shell.transform.position = pos;
			((Rigidbody)shell.AddComponent(typeof(Rigidbody))).useGravity = false;
		}
		TurtleManager turtle = shell.GetComponent<TurtleManager>() ?? (TurtleManager)shell.AddComponent(typeof(TurtleManager));
		turtle.Init(this, childCount, life, dir, dirRnd, force, ri);
	}

	// Throws count sparks at pos, their size scaled by strength (1 full, 0 gone).
	public virtual void Burst (Vector3 pos, int count, float strength)
	{
		if (!sparks) return;
		sparks.transform.position = pos;
		sparks.minSize = sparks.maxSize = sparkSize * strength;
		sparks.Emit(count);
	}
}
