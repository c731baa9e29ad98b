/*
 * Plays the object's Animation once, timingSeconds after the object wakes. The name "Default"
 * plays the default clip; any other name plays the clip with that name.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class PlayAnimationByTiming : MonoBehaviour
{
	public float timingSeconds;

	public string animationName;

	public PlayAnimationByTiming()
	{
		timingSeconds = 1f;
		animationName = "Default";
	}

	public virtual void Awake()
	{
		InvokeRepeating("animate", timingSeconds, 0f);
	}

	public virtual void animate()
	{
		if (animationName == "Default")
		{
			GetComponent<Animation>().Play();
		}
		else
		{
			GetComponent<Animation>().Play(animationName);
		}
		// Cancelling here ends the scheduled calls after the first play.
		CancelInvoke("animate");
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
