/*
 * Picks one of three textures at random when the object wakes and sets it as the main texture of
 * the object's material.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class RandomTexture : MonoBehaviour
{
	public Texture image0;

	public Texture image1;

	public Texture image3;

	private UnityScript.Lang.Array animationArray;

	public RandomTexture()
	{
	}

	public virtual void Awake()
	{
		animationArray = new UnityScript.Lang.Array(new Texture[3]
			{
				image0,
				image1,
				image3
			});
		Material _material = GetComponent<Renderer>().material;
		// Integer Range(0, 3) returns 0, 1 or 2, which covers each index of the array; Floor
		// leaves the value unchanged.
		object obj = animationArray[(int)Mathf.Floor(UnityEngine.Random.Range(0, 3))];
		if (!(obj is Texture))
		{
			obj = RuntimeServices.Coerce(obj, typeof(Texture));
		}
		_material.mainTexture = (Texture)obj;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
