/*
 * Deactivates its object and all of its children sec seconds after Start. Start runs as a
 * coroutine, so the wait does not hold up other objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class DeactivateGameObject : MonoBehaviour
{
	public float sec;

	public DeactivateGameObject()
	{
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(sec);
		gameObject.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
