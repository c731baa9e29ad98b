/*
 * Stores the starting x in startX when the object wakes, then writes the current y to the console
 * after the prefix yyy on each frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class SteadyX : MonoBehaviour
{
	private float startX;

	public SteadyX()
	{
	}

	public virtual void Awake()
	{
		startX = transform.position.x;
	}

	public virtual void Update()
	{
		Debug.Log(RuntimeServices.op_Addition("yyy", transform.position.y));
	}

	public virtual void Main()
	{
	}
}
