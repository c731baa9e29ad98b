/*
 * Loads the scene at build index num as soon as this object wakes, which replaces the current
 * scene.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class LoadLevel : MonoBehaviour
{
	public int num;

	public LoadLevel()
	{
	}

	public virtual void Awake()
	{
		Application.LoadLevel(num);
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
