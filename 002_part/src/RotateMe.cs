/*
 * Spins the object on each frame while the game is not paused, about each axis whose flag is set.
 * It turns at speed degrees per second, or at a random 90 to 549 when speed is 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class RotateMe : MonoBehaviour
{
	private double randomSpeed;

	public int speed;

	public bool _x;

	public bool _y;

	public bool _z;

	private Transform myTransform;

	public RotateMe()
	{
	}

	public virtual void Awake()
	{
		myTransform = transform;
		if (speed != 0)
		{
			randomSpeed = speed;
		}
		else
		{
			randomSpeed = UnityEngine.Random.Range(90, 550);
		}
	}

	public virtual void Update()
	{
		if (!Config.GAME_IS_PAUSED)
		{
			// _x turns the object about Vector3.up, _y about forward and _z about right. When
			// several flags are set, their rotations add up in that order.
			if (_x)
			{
				myTransform.Rotate(Vector3.up * (float)randomSpeed * Time.deltaTime);
			}
			if (_y)
			{
				myTransform.Rotate(Vector3.forward * (float)randomSpeed * Time.deltaTime);
			}
			if (_z)
			{
				myTransform.Rotate(Vector3.right * (float)randomSpeed * Time.deltaTime);
			}
		}
	}

	public virtual void Main()
	{
	}
}
