/*
 * Plain serializable holder of audio clip arrays, one per player action; it is not a component.
 */
using UnityEngine;

[System.Serializable]
public class SoundsGoliath 
{
	public AudioClip[] soundJump;
	public AudioClip[] soundHit;
	public AudioClip[] soundSide;
	public AudioClip[] soundFall;
	public AudioClip[] soundSlide;
	public AudioClip[] soundFootStep;
	public AudioClip[] soundSizeUp;
}
