/*
 * Moves its object along y on each frame while the game is not paused, at speed times 90 units per
 * second.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MoveY : MonoBehaviour
{
	public double speed;

	public MoveY()
	{
	}

	public virtual void Update()
	{
		if (!Config.GAME_IS_PAUSED)
		{
			// For example, a speed of 0.5 over a 0.02 s frame moves the object 0.9 units.
			double num = transform.position.y + speed * 90f * Time.deltaTime;
			Vector3 position = transform.position;
			float y;
			Vector3 position2;
			position.y = y = (float)num;
			transform.position = position2 = position;
		}
	}

	public virtual void Main()
	{
	}
}
