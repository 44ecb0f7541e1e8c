using System;
using UnityEngine;

[Serializable]
public class CreateMap : MonoBehaviour
{
	public Vector3[] punkty;

	public Transform hex;

	public virtual void Start()
	{
		int num = 0;
		Vector3[] array = this.punkty;
		int num2 = array.Length;
		Vector3 vector;
		Transform transform;
		while (num < num2)
		{
			vector = base.transform.TransformPoint(array[num]);
			transform = (Transform)UnityEngine.Object.Instantiate(this.hex, vector, Quaternion.identity);
			transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			num++;
		}
	}
}
