/*
 * Drives one flying shell, and Init must run first, because Update does nothing until Init sets
 * the flag. Each frame the shell counts down its life and asks the shared manager for a burst at
 * its position. When its life ends, it spawns children through the manager until the recursion
 * limit, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class TurtleManager : MonoBehaviour
{
	private Vector3 startPos;
	private ExplosionManager expMgr;
	
	private float life;
	private float lifeMax;
	private bool init = false;
	private int cCount;
	private float force;
	private float dirRnd;
	private int ri;
	
	public virtual void Init (ExplosionManager _expMgr, int _childCount, float _life, Vector3 _dir, float _dirRnd, float _force, int _ri) 
	{
		// A count of 0 or 1 becomes 0, so a shell never spawns exactly one child.
		cCount = (_childCount <= 1)? 0: _childCount;
		
		expMgr = _expMgr;
		life = lifeMax = _life;
		force = _force;
		dirRnd = _dirRnd;
		startPos = transform.position;
		ri = _ri;
		
		transform.forward = _dir;
		transform.Rotate(0, 0, UnityEngine.Random.value * 360, Space.Self);
		transform.Rotate(UnityEngine.Random.value * _dirRnd, 0, 0, Space.Self);
		rigidbody.AddRelativeForce(0, 0, _force, ForceMode.Impulse);
		init = true;
	}
	
	public virtual void FixedUpdate ()
	{	
		rigidbody.AddForce (expMgr.turtleGravity);
	}
	
	public virtual void Update () 
	{	
		if (!init) return;
		
		life -= Time.deltaTime;
		
		if (life <= 0) 
			KillMe();

		// Only childless shells fade: burst strength falls from 1 to 0 over their life, so life
		// 0.5 of a max of 2 gives 0.25.
		float strength = (cCount <= 0)? life / lifeMax : 1;
		expMgr.Burst (transform.position, 2, Mathf.Clamp01(strength));
	}
	
	public virtual void KillMe() 
	{
		if (ri < expMgr.maxRecursions) 
		{
			for (int i = 0 ; i < cCount ; i++) 
			{
				float childLife = (expMgr.turtleLife + UnityEngine.Random.Range (-expMgr.turtleLifeRndPct, expMgr.turtleLifeRndPct)) * expMgr.turtleLifeMulti;
				expMgr.SpawnTurtle(transform.position, rigidbody.velocity.normalized, expMgr.turtleDirRndMulti * dirRnd, (int)(cCount * expMgr.turtleCountMulti), rigidbody.velocity.magnitude * rigidbody.mass, ri + 1, childLife);
			}
		}
		
		Destroy(gameObject);
	}

	public virtual void Main () 
	{
	}
}
