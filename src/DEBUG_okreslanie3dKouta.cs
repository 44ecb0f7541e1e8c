/*
 * A left click that lands on armDown starts a drag. On release, the cursor is projected into the
 * world at armDown's distance from the main camera. A yellow line from punktWokol to that point is
 * drawn every frame.
 */
using UnityEngine;

[System.Serializable]
public class DEBUG_okreslanie3dKouta : MonoBehaviour 
{

	public Vector3 punktWokol = new Vector3(-5,-1.5f,0);
	public Transform armDown;
	public bool orderStarted = false;
	public Vector3 mousePosition3D = new Vector3(0,0,0);


	public void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			// The ray reaches 100 units. A click that misses, or hits another object, leaves
			// orderStarted unchanged.
			if (!Physics.Raycast(Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 100))
			{
				return;
			}
			if (hit.transform!=armDown)
			{
				return;
			}
			orderStarted=true;
		}

		// orderStarted is never cleared, so after one valid click every later release moves the
		// point.
		if (Input.GetMouseButtonUp(0) && orderStarted)
		{
				float distance =(armDown.position-Camera.main.transform.position).magnitude;//odleglosc od glownego obiektu do programisty
				mousePosition3D=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,distance));//tworzenie wektora, ktory jest o tyle pozniej wyznaczony
		}

		Debug.DrawLine(punktWokol, mousePosition3D, Color.yellow);//tworzenie linii
	}
}
