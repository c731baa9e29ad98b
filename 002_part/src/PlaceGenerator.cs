/*
 * Spawns track pieces: a tutorial or start land first, then one random land per generate run, each
 * rotated to the heading built up from earlier left and right turns. The pool of land types widens
 * as cnt grows every 5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Places {
	public GameObject land;
}

[System.Serializable]
public class PlaceGenerator : MonoBehaviour {
	

	[System.NonSerialized]
	public static PlaceGenerator instance;
	
	//choosable
	public Places[] lands;
	public GameObject tutorialLand;
	
	public GameObject startLand;
	
	private int prevLandRotation;
	
	private int cnt;
	
	private Vector3 v3;
	
	private bool canGenerate;


	public PlaceGenerator()
	{
		v3 = Vector3.zero;
		canGenerate = true;
	}
	//initial

	public void Start()
	{
		generateStartPlace();
		
		InvokeRepeating("addCnt", 5, 5);
	}
	
	public void addCnt(){cnt++;}
	
	public void generateStartPlace()
	{
		if(!Config.IS_TUTORIAL_FINISHED) Game.addChild2(tutorialLand, 30, 25, 53);
		else Game.addChild2(startLand, -9.467238f, 25, -17.10318f);
	}
	
	//when player reach zone
	public IEnumerator generate(Vector3 myVector)
	{
		// Must be run with StartCoroutine; canGenerate drops any call that arrives within 0.2 s of
		// a spawn.
		if(!canGenerate) yield break;
		
		canGenerate = false;
		// Clamped to the last index so the random pick stays inside lands.
		if(cnt > lands.Length-1) cnt = lands.Length-1;
		
		int rnd = MyF.randomInt(0, cnt);
		
		if(lands[rnd].land.name == "Land1" && Config.SUPER_SPEED) rnd = 0;
		
		GameObject clone = (GameObject)Instantiate(lands[rnd].land, myVector, Quaternion.identity);
		
		clone.transform.eulerAngles = v3;
		
		print (lands[rnd].land.name);
		// Sets the heading for the next piece; this clone keeps the rotation it had before the
		// turn.
		if(lands[rnd].land.name == "LandRight") v3.y = v3.y + 90;
		if(lands[rnd].land.name == "LandLeft") v3.y = v3.y - 90;
		
		Config.TURNS++;
		
		yield return new WaitForSeconds(0.2f);
		
		canGenerate = true;
		
	}
	
	
	
	public void Update () {
	
	}
	
	public void Main()
	{
		instance = (PlaceGenerator)FindObjectOfType(typeof(PlaceGenerator));
	}
	
}
