/*
 * Shows exactly one of its obstacle variants: it hides all of them, then reactivates the one
 * chosen by MyF.randomInt(0, Length-1).
 */
using UnityEngine;

[System.Serializable]
public class ObstacleAppearance : MonoBehaviour {
	
	public GameObject[] obstacle;
	
	public void Start()
	{
		
		for(int i = 0; i < obstacle.Length; i++)
		{
			obstacle[i].SetActiveRecursively(false);
		}
		
		obstacle[MyF.randomInt(0, obstacle.Length-1)].SetActiveRecursively(true);
		
	}
	
	

	public void Update () {
	
	}
}
