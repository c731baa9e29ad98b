/*
 * Sets the object's position to _x, _y and _z when it wakes. Any axis whose notIncluded flag is
 * set keeps its value from the scene.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class StartingPostion : MonoBehaviour
{
	public double _x;

	public double _y;

	public double _z;

	public bool notIncludedX;

	public bool notIncludedY;

	public bool notIncludedZ;

	public StartingPostion()
	{
	}

	public virtual void Awake()
	{
		// Each axis is written back to transform.position on its own, and each double is narrowed
		// to a float.
		if (!notIncludedX)
		{
			double num = _x;
			Vector3 position = transform.position;
			Vector3 position2;
			float x;
			position.x = x = (float)num;
			transform.position = position2 = position;
		}
		if (!notIncludedY)
		{
			double num3 = _y;
			Vector3 position3 = transform.position;
			Vector3 position4;
			float y;
			position3.y = y = (float)num3;
			transform.position = position4 = position3;
		}
		if (!notIncludedZ)
		{
			double num5 = _z;
			Vector3 position5 = transform.position;
			Vector3 position6;
			float z;
			position5.z = z = (float)num5;
			transform.position = position6 = position5;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
