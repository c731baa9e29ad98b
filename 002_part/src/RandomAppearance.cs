/*
 * Keeps its object active only when MyF.randomInt(0, rnd) returns 0; otherwise the object stays
 * hidden.
 */
using UnityEngine;

[System.Serializable]
public class RandomAppearance : MonoBehaviour {

	public int rnd;
	
	public void Start () {
		gameObject.SetActiveRecursively(false);
		if(MyF.randomInt(0,rnd) == 0)
			gameObject.SetActiveRecursively(true);	
	}
	
	public void Update () {
		
	}
}
