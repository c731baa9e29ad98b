/*
 * Destroys its object once its x position passes a limit. The flags decide which of the two limits
 * are checked.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class DestroyOnXBoundery : MonoBehaviour
{
	public float leftBoundery;

	public float rightBoundery;

	public bool targetIsGoingLeft;

	public bool destroyOnBothSides;

	public DestroyOnXBoundery()
	{
		leftBoundery = -100f;
		rightBoundery = 100f;
		targetIsGoingLeft = true;
	}

	/// <summary>
	/// With destroyOnBothSides set, both limits apply and targetIsGoingLeft is ignored. Otherwise
	/// only the left limit is checked while targetIsGoingLeft is true, and only the right limit
	/// when it is false.
	/// </summary>
	public virtual void Update()
	{
		if (destroyOnBothSides)
		{
			if (!(transform.position.x >= leftBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			if (!(transform.position.x <= rightBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else if (targetIsGoingLeft)
		{
			if (!(transform.position.x >= leftBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			if (!(transform.position.x <= rightBoundery))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
