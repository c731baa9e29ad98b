/*
 * Each placed section picks the shared obstacle pattern from 1 to OBS_DIF and starts its own
 * difficulty ramp.
 */
using UnityEngine;

[System.Serializable]
public class PlaceControll : MonoBehaviour {

	private int[] rnd;
	
	public PlaceControll()
	{
		rnd = new int[]{90,90,-90,-90,0,0,0,0};
	}

	public bool isCurrent;
	public void Awake()
	{
		
		InvokeRepeating("addDifficulty", 8, 8);
		Config.OBS_APPEARANCE = MyF.randomInt(1, Config.OBS_DIF);
	}
	
	public void addDifficulty()
	{
		// Stops once OBS_DIF is above 15, so it peaks at 16; every instance runs its own 8-second
		// timer.
		if(Config.OBS_DIF > 15) return;
		Config.OBS_DIF++;
	}
	

	public void Update () {
	}
	
}
