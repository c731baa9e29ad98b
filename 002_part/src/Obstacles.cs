/*
 * Obstacle piece that is hidden at start and, 0.2 s later, shown only if its obsNum belongs to the
 * pattern selected by Config.OBS_APPEARANCE.
 */
using UnityEngine;

[System.Serializable]
public class Obstacles : MonoBehaviour {

	public int obsNum;
	
	public void Start()
	{
		gameObject.SetActiveRecursively(false);
		Invoke("ExecuteIt", 0.2f);
	}
	
	public void ExecuteIt()
	{
		// Value 3 shows obsNum 1, 4 shows 2, 5 shows 3, 6 and 13 show 1 and 4, 7, 9 and 11 show 1
		// and 3, 8, 10 and 12 show 4, and 14 shows 1, 3 and 4; any other value leaves the piece
		// hidden.
		int mAppearance = Config.OBS_APPEARANCE;
		
		if(mAppearance == 3){ if(obsNum == 1) gameObject.SetActiveRecursively(true); }
		else if(mAppearance == 4){
			if(obsNum == 2) gameObject.SetActiveRecursively(true);
		} else if(mAppearance == 5){
			if(obsNum == 3) gameObject.SetActiveRecursively(true);
		} else if(mAppearance == 6){
			if(obsNum == 1 || obsNum == 4) gameObject.SetActiveRecursively(true);
		} else {
			switch(mAppearance)
			{
			case 7:
			case 9:
			case 11:
				if(obsNum == 1 || obsNum == 3) gameObject.SetActiveRecursively(true);
				return;
			}
			
			switch(mAppearance)
			{
			case 8:
			case 10:
			case 12:
				if(obsNum == 4) gameObject.SetActiveRecursively(true);
				return;
			}
			
			if(mAppearance == 13){
				if(obsNum == 1 || obsNum == 4) gameObject.SetActiveRecursively(true);
			} else if(mAppearance == 14){
				if(obsNum == 1 || obsNum == 3 || obsNum == 4) gameObject.SetActiveRecursively(true);
			}
			
		}
	}
	

	public void Update () {
	
	}
	
}
