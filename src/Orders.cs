/*
 * Recieve stores a list of transforms and a hit point. After CarryOut, the list is stepped through
 * on a timer. Each step colours the next target red and gives this rigidbody an impulse at the hit
 * point toward that target.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Orders : MonoBehaviour
{

	public Vector3 hitPoint;
	public UnityScript.Lang.Array ordersArray=new UnityScript.Lang.Array();
	private bool carryOut=false;
	private int currentCount=0;
	public int strenght=10;
	public float timeDelay=0.15f;
	private float nextTrigger;


	public void Recieve (object tempArray, object tempHitPoint)
	{
		hitPoint=((Vector3)(tempHitPoint));
		if (ordersArray.Count != 0)
		{
			// New orders replace earlier ones rather than being appended.
			ordersArray.Clear();
		}
		IList tempList = (IList)tempArray;
		for (int i = 0; i < tempList.Count; i++)
		{
			ordersArray.Add(tempList[i]);
		}
	}

	public void CarryOut()
	{
		carryOut = true;
		currentCount=0;
		nextTrigger = Time.time;
	}

	public void CarryingOut()
	{
		if (currentCount >= ordersArray.Count)
		{
			carryOut = false;
		}
		else
		{
			Vector3 position = ((Transform)(ordersArray[currentCount])).position;
			((Transform)(ordersArray[currentCount])).renderer.material.color = Color.red;
			Debug.Log(currentCount);
			Debug.Log(ordersArray.Count);
			currentCount += 1;
			// The impulse grows with distance. A target 2 units away with strenght 10 gives a
			// magnitude of 20.
			rigidbody.AddForceAtPosition((position - transform.position)*strenght, hitPoint, ForceMode.Impulse);
		}
	}

	public void Update()
	{
		if (carryOut)
		{
			if (Timer())
			{
				CarryingOut();
			}
		}
	}

	public bool Timer ()
	{
		bool tempValue;
		if (Time.time > nextTrigger) {
			// Adding timeDelay, rather than restarting from now, keeps a fixed cadence. After a
			// stall, consecutive frames each fire one step until the timer catches up.
			nextTrigger += timeDelay;
			tempValue = true;
		}
		else tempValue = false;
		return tempValue;
	}
}
