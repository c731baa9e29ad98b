/*
 * Clamps the object's y into the band from NotLessThan to NotGreaterThan on each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class RestrictYBoundery : MonoBehaviour
{
	public float NotLessThan;

	public float NotGreaterThan;

	public RestrictYBoundery()
	{
	}

	public virtual void Update()
	{
		if (!(transform.position.y < NotGreaterThan))
		{
			float num = NotGreaterThan;
			Vector3 position = transform.position;
			Vector3 position2;
			float y;
			position.y = y = num;
			transform.position = position2 = position;
		}
		// This check runs after the upper one, so if NotLessThan is above NotGreaterThan the
		// object ends at NotLessThan.
		if (!(transform.position.y > NotLessThan))
		{
			float num3 = NotLessThan;
			Vector3 position3 = transform.position;
			Vector3 position4;
			float y2;
			position3.y = y2 = num3;
			transform.position = position4 = position3;
		}
	}

	public virtual void Main()
	{
	}
}
