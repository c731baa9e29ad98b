/*
 * Destroys its own game object once secondsOfDestruction seconds have passed after Awake, using a
 * repeating invoke.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnTimer : MonoBehaviour{
	
	public float secondsOfDestruction;
	
	public void Awake () {
		InvokeRepeating("DestroyMe",secondsOfDestruction,secondsOfDestruction);
	}
	
	public void DestroyMe () {
		Destroy(gameObject);
	}
	
	public void Update () {
		
	}
	
	public void Main () {
	
	}
}
