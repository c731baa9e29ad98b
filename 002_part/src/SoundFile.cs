/*
 * Wraps an AudioSource, playing it on Start when playOnStart is set and whenever Play is called.
 */
using UnityEngine;

[System.Serializable]
public class SoundFile : MonoBehaviour {
	public AudioSource clip;
	public bool loop;
	public bool playOnStart = true;
	
	public void Start () {
		if(playOnStart)
			clip.Play();
	}
	
	public void Play () {
		clip.Play();
	}
	
	public void Main () {
	
	}
}
