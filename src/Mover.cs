/*
 * Click-to-move for tagged objects. A left click on an object tagged with selectable picks it and
 * tints it green. A following left click on an object tagged with placable sets the picked object
 * one unit above that object's position and restores its colour. A right click cancels the
 * selection and also restores the colour. The selected transform and its saved colour are the
 * state carried between clicks.
 */
using System;
using UnityEngine;

[Serializable]
public class Mover : MonoBehaviour
{
	public string selectable;

	public string placable;

	public Transform selected;

	public Color placeHolderColor;

	public Vector3 vectorOver;

	public Mover()
	{
		this.selectable = "MovableHex";
		this.placable = "PlacableHex";
		this.vectorOver = new Vector3(0f, 1f, 0f);
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Only one object can be held at a time; while one is selected, left clicks are
			// treated as placement attempts.
			if (!this.selected)
			{
				RaycastHit hit = default(RaycastHit);
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit) && hit.transform.tag == this.selectable)
				{
					this.selected = hit.transform;
					this.placeHolderColor = this.selected.gameObject.renderer.material.color;
					this.selected.gameObject.renderer.material.color = Color.green;
				}
				MonoBehaviour.print(hit.transform);
			}
			else if (this.selected)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = default(RaycastHit);
				if (Physics.Raycast(ray, out hit) && hit.transform.tag == this.placable)
				{
					// vectorOver (0,1,0) places the piece one unit above the target's position.
					this.selected.position = hit.transform.position + this.vectorOver;
					this.selected.gameObject.renderer.material.color = this.placeHolderColor;
					this.selected = null;
				}
			}
		}
		if (Input.GetMouseButtonDown(1) && this.selected)
		{
			this.selected.gameObject.renderer.material.color = this.placeHolderColor;
			this.selected = null;
		}
	}
}
