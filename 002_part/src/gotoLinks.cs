/*
 * A component whose Start, Update, gotoMoreGames and gotoSELVOLIN are all empty, so calling them
 * does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class gotoLinks : MonoBehaviour
{
	public gotoLinks()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void gotoMoreGames()
	{
	}

	public virtual void gotoSELVOLIN()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
