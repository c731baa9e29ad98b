/*
 * Moves its object around an ellipse on each frame while the game is not paused. It steps an angle
 * forward and adds the angle's sine to x and its cosine to y.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class levitate : MonoBehaviour
{
	public float circlingSpeed;

	public float widenessCirclingX;

	public float widenessCirclingY;

	public bool isRandomAngleRotation;

	public float angleRotation;

	public levitate()
	{
		circlingSpeed = 1f;
		widenessCirclingX = 1f;
		widenessCirclingY = 1f;
	}

	public virtual void Awake()
	{
		if (isRandomAngleRotation)
		{
			// Integer Range gives a start angle from 0 to 359 degrees, so copies start at
			// different points of the loop.
			angleRotation = UnityEngine.Random.Range(0, 360);
		}
	}

	public virtual void Update()
	{
		if (!Config.GAME_IS_PAUSED)
		{
			angleRotation += circlingSpeed * 90f * Time.deltaTime;
			// 0.017453292 converts degrees to radians. For example, at 90 degrees with width 1
			// over a 0.02 s frame, x grows by 1.8 while y, using the cosine, does not change.
			float num = transform.position.x + Mathf.Sin(angleRotation * 0.017453292f) * (widenessCirclingX * 90f) * Time.deltaTime;
			Vector3 position = transform.position;
			float num2;
			Vector3 position2;
			float x;
			position.x = x = num;
			transform.position = position2 = position;
			num2 = transform.position.y + Mathf.Cos(angleRotation * 0.017453292f) * (widenessCirclingY * 90f) * Time.deltaTime;
			Vector3 position3 = transform.position;
			float y;
			position3.y = y = num2;
			transform.position = position3;
		}
	}

	public virtual void Main()
	{
	}
}
