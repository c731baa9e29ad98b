/*
 * On each frame, moves the object to goBacktoX whenever its x is below maximumX, keeping y and z.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class SideScrollGameObject : MonoBehaviour
{
	public float maximumX;

	public float goBacktoX;

	public float mainSpeed;

	public SideScrollGameObject()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		// Only x is compared, and an x equal to maximumX is left where it is.
		if (!(transform.position.x >= maximumX))
		{
			float num = goBacktoX;
			Vector3 position = transform.position;
			Vector3 position2;
			float x;
			position.x = x = num;
			transform.position = position2 = position;
		}
	}

	public virtual void Main()
	{
	}
}
