/*
 * Crystal group that starts hidden, is shown again for random values 0 to 2, and may be shifted
 * into a random lane.
 */
using UnityEngine;

[System.Serializable]
public class CrystalHolder : MonoBehaviour {
	
	public bool hasLeftRightSide;
	
	public CrystalHolder()
	{
		hasLeftRightSide = true;
	}
	
	public void Start () {
		
		gameObject.SetActiveRecursively(false);
		
		switch(MyF.randomInt(0,3))
		{
			case 0:
			case 1:
			case 2:
				gameObject.SetActiveRecursively(true);
				break;
			default:
				break;
		}
		
		
		float[] rndSide = new float[] {-3.85f, 0, 3.85f};
		// Convert.ToInt32 rounds, so the lane offsets become -4, 0 or 4 units.
		int side = System.Convert.ToInt32(rndSide[(MyF.randomInt(0,rndSide.Length-1))]);
		
		if(hasLeftRightSide) transform.Translate(Vector3.right * side);
	}
	
	
	
	public void Update () {
	
	}
	
}
