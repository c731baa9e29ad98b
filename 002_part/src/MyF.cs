/*
 * Random-number helpers. randomInt returns a whole number from min to max, including both ends.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MyF : MonoBehaviour
{
	public MyF()
	{
	}

	public static int randomInt(int min, int max)
	{
		// Integer Range excludes its upper bound, so passing max + 1 lets max itself be returned.
		return (int)Mathf.Floor(UnityEngine.Random.Range(min, max + 1));
	}

	public static float randomDecimal(float min, float max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public virtual void Main()
	{
	}
}
