/*
 * Moves the object to a random whole-number x from min to max when it wakes, keeping y and z.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class RandomXStartPos : MonoBehaviour
{
	public float min;

	public float max;

	public RandomXStartPos()
	{
	}

	public virtual void Awake()
	{
		// Both bounds are truncated toward zero first, so min 2.7 and max 5.9 give a range of 2 to
		// 5.
		int num = MyF.randomInt((int)min, (int)max);
		Vector3 position = transform.position;
		Vector3 position2;
		float x;
		position.x = x = num;
		transform.position = position2 = position;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
