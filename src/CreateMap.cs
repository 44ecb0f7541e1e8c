/*
 * Spawns one copy of the hex prefab at each point in punkty and shrinks every copy to one
 * hundredth of its size. The points are treated as local to this object, so the map follows its
 * position, rotation and scale.
 */
using System;
using UnityEngine;

[Serializable]
public class CreateMap : MonoBehaviour
{
	public Vector3[] punkty;

	public Transform hex;

	public virtual void Start()
	{
		int i = 0;
		Vector3[] points = this.punkty;
		int count = points.Length;
		Vector3 point;
		Transform tile;
		while (i < count)
		{
			point = base.transform.TransformPoint(points[i]);
			tile = (Transform)UnityEngine.Object.Instantiate(this.hex, point, Quaternion.identity);
			tile.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			i++;
		}
	}
}
