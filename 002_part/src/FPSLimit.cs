/*
 * Asks the engine to run at Limit frames per second, 30 by default, as soon as the object wakes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class FPSLimit : MonoBehaviour
{
	public int Limit;

	public FPSLimit()
	{
		Limit = 30;
	}

	public virtual void Awake()
	{
		Application.targetFrameRate = Limit;
	}

	public virtual void Main()
	{
	}
}
