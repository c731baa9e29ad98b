/*
 * Plays a 2D clip at the configured volume; Main points the static instance at the scene's
 * MySounds object.
 */
using UnityEngine;

[System.Serializable]
public class MySounds : MonoBehaviour {
	
	[System.NonSerialized]
	public static MySounds instance=null;
	
	public void Play2dSound(AudioClip _audioClip) {
		AudioSource.PlayClipAtPoint(_audioClip,Vector3.zero,Config.SOUND_VOLUME);
	}
	
	public void Start () {
		
	}
	
	public void Update () {
		
	}
	public void Main () {
		instance = (MySounds)FindObjectOfType(typeof(MySounds));
	}
}
