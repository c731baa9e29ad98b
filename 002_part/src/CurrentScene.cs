/*
 * A component that holds a scene name set in the Inspector; its Awake, Update and Main bodies are
 * empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class CurrentScene : MonoBehaviour
{
	public string yourSceneName;

	public CurrentScene()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
