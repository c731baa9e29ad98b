/*
 * Static helpers that rearrange or build arrays. The shuffle and the reversal change the array
 * they are given in place. The expander turns per-index counts into repeated indices, and the
 * distributor splits a total over groups; both return new int arrays.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class ArrayRandomizer : MonoBehaviour
{
	public ArrayRandomizer()
	{
	}

	public static void RandomizeArray(object[] arr)
	{
		// Integer Random.Range excludes its upper bound, so i + 1 lets r be anything from 0 to i
		// and an element may stay in its slot.
		for (int i = arr.Length - 1; i > 0; i += -1)
		{
			int r = UnityEngine.Random.Range(0, i + 1);
			object tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	/// <summary>
	/// Works like the object overload. Each pass swaps slot i with a random slot from 0 to i, and i
	/// walks down to 1.
	/// </summary>
	public static void RandomizeArray(int[] arr)
	{
		for (int i = arr.Length - 1; i > 0; i += -1)
		{
			int r = UnityEngine.Random.Range(0, i + 1);
			int tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	/// <summary>
	/// Turns counts into indices. For example, {2, 0, 3} sums to 5 and gives {0, 0, 2, 2, 2}; index
	/// 1 is left out because its count is zero.
	/// </summary>
	public static int[] IntArrayExpander(int[] arr)
	{
		int num = 0;
		int i = 0;
		for (; i < arr.Length; i++)
		{
			num += arr[i];
		}
		int[] expArr = new int[num];
		int p = 0;
		i = 0;
		for (; i < arr.Length; i++)
		{
			for (int ii = 0; ii < arr[i]; ii++)
			{
				expArr[p] = i;
				p++;
			}
		}
		arr = expArr;
		return arr;
	}

	/// <summary>
	/// Fills each group with the rounded share and gives the last group whatever is left. For
	/// example, input 10 over 3 groups gives a share of 3 and the result {3, 3, 4}.
	/// </summary>
	public static int[] IntDistributor(float input, float groups)
	{
		float total = input;
		float num = Mathf.Round(input / groups);
		if (num <= 0 && total > num)
		{
			// A share that rounds to zero becomes 1. For example, input 1 over 3 groups gives {1,
			// 0, 0}.
			num = total / total;
		}
		int[] distUp = new int[(int)groups];
		for (int i = 0; i < groups; i++)
		{
			if (total < num || i == groups - 1)
			{
				distUp[i] = (int)total;
			}
			else
			{
				distUp[i] = (int)num;
				total -= num;
			}
		}
		return distUp;
	}

	/// <summary>
	/// Swaps elements from both ends toward the middle; with an odd length, the centre element
	/// stays where it is.
	/// </summary>
	public static void ReverseOrder(object[] arr)
	{
		int p = 0;
		for (int i = arr.Length - 1; i > p; i += -1)
		{
			object tmp = arr[i];
			arr[i] = arr[p];
			arr[p] = tmp;
			p++;
		}
	}

	public static void ReverseOrder(int[] arr)
	{
		int p = 0;
		for (int i = arr.Length - 1; i > p; i += -1)
		{
			int tmp = arr[i];
			arr[i] = arr[p];
			arr[p] = tmp;
			p++;
		}
	}

	public virtual void Main()
	{
	}
}
