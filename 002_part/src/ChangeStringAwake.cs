/*
 * A component whose Update and Main are empty, so it adds no behaviour.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class ChangeStringAwake : MonoBehaviour
{
	public ChangeStringAwake()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
