/*
 * Moves the object to a random whole-number y from min to max when it wakes; both bounds are
 * truncated toward zero first, and x and z are kept.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class randomYStartPos : MonoBehaviour
{
	public float min;

	public float max;

	public randomYStartPos()
	{
	}

	public virtual void Awake()
	{
		int num = MyF.randomInt((int)min, (int)max);
		Vector3 position = transform.position;
		Vector3 position2;
		float y;
		position.y = y = num;
		transform.position = position2 = position;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
