/*
 * Destroys its object once its y position passes a limit. The flags decide whether the lower
 * limit, the upper limit or both are checked.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class DestroyOnYBoundery : MonoBehaviour
{
	public float UpBoundery;

	public float DownBoundery;

	public bool targetIsGoingDown;

	public bool destroyOnBothSides;

	public DestroyOnYBoundery()
	{
		UpBoundery = 100f;
		DownBoundery = -100f;
		targetIsGoingDown = true;
	}

	public virtual void Update()
	{
		// With destroyOnBothSides set, both limits apply and targetIsGoingDown is ignored.
		// Otherwise only DownBoundery is checked while targetIsGoingDown is true, and only
		// UpBoundery when it is false.
		if (destroyOnBothSides)
		{
			if (!(transform.position.y >= DownBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			if (!(transform.position.y <= UpBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else if (targetIsGoingDown)
		{
			if (!(transform.position.y >= DownBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			if (!(transform.position.y <= UpBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
