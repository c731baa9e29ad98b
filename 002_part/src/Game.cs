/*
 * Static helpers that clone a GameObject, either at the original's position and rotation or at a
 * given point, and can optionally parent the copy.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Game : MonoBehaviour
{
	public Game()
	{
	}

	public static void addChild(GameObject mc)
	{
		UnityEngine.Object.Instantiate(mc, mc.transform.position, mc.transform.rotation);
	}

	public static void addChildP(GameObject mc, Transform _parent)
	{
		GameObject copy_mc = null;
		copy_mc = (GameObject)UnityEngine.Object.Instantiate(mc, mc.transform.position, mc.transform.rotation);
		copy_mc.transform.parent = _parent;
	}

	/// <summary>
	/// The copy is made before the parent is looked up by tag, so it already exists in the scene
	/// when the lookup runs.
	/// </summary>
	public static void addChildParent(GameObject mc, string _parentTagName)
	{
		GameObject copy_mc = null;
		copy_mc = (GameObject)UnityEngine.Object.Instantiate(mc, mc.transform.position, mc.transform.rotation);
		GameObject _parent = GameObject.FindWithTag(_parentTagName);
		copy_mc.transform.parent = _parent.transform;
	}

	/// <summary>
	/// Places the copy at (_x, _y, _z) but keeps the original's rotation.
	/// </summary>
	public static void addChild2(GameObject mc, float _x, float _y, float _z)
	{
		UnityEngine.Object.Instantiate(mc, new Vector3(_x, _y, _z), mc.transform.rotation);
	}

	public virtual void Main()
	{
	}
}
