/*
 * Scrolls the material's main texture horizontally while Config.LIFE_NUM is above zero, and grows
 * mainSpeed from Config.G_SPEED on each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class SideScrollVertexX : MonoBehaviour
{
	public float speed;

	public float mainSpeed;

	public SideScrollVertexX()
	{
		speed = 1f;
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (!(Config.LIFE_NUM <= 0))
		{
			// For example, G_SPEED 1 over a 0.02 s frame adds 0.0594.
			mainSpeed += 33E-3f * Config.G_SPEED * 90f * Time.deltaTime;
			GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(mainSpeed * speed, 0f));
		}
	}

	public virtual void Main()
	{
	}
}
