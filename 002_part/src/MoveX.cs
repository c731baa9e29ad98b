using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MoveX : MonoBehaviour
{
	public double speed;

	public MoveX()
	{
	}

	/// <summary>
	/// Moves along x at speed×90 units per second. Outside the range from -400 to 260, it reverses
	/// direction.
	/// </summary>
	public virtual void Update()
	{
		if (!Config.GAME_IS_PAUSED)
		{
			double num = transform.position.x + speed * 90f * Time.deltaTime;
			Vector3 position = transform.position;
			float num2;
			Vector3 position2;
			float x;
			position.x = x = (float)num;
			transform.position = position2 = position;
			if (!(transform.position.x > 260f) && transform.position.x >= -400f)
			{
				return;
			}
			speed *= -1f;
			// Put back on the limit it passed, so that after a long frame it doesn't stay outside
			// and turn again every frame.
			position.x = Mathf.Clamp(position.x, -400f, 260f);
			transform.position = position;
			// Negates localScale.x so the object faces the new direction.
			num2 = transform.localScale.x * -1f;
			Vector3 localScale = transform.localScale;
			float x2;
			localScale.x = (x2 = num2);
			transform.localScale = localScale;
		}
	}

	public virtual void Main()
	{
	}
}
