/*
 * Cycles the menu character through a shuffled list of five animations, one every 3.5 seconds; the
 * chest animation also plays a yell and bursts of pounding sounds.
 */
using UnityEngine;

[System.Serializable]
public class GladbaMainmeu : MonoBehaviour {

	private UnityScript.Lang.Array arrayAnimation = new string[] {"chest","idle1","idle1","idle1","idle2"};
	public AudioClip yell1;
	public AudioClip yell2;
	public AudioClip goom;
	
	
	
	public void Start () {
		RandomizeArray(arrayAnimation);
		InvokeRepeating("boom",0f,3.5f);
		
	}
	
	private int cnt = 0;
	
	public void boom(){
		// Cycling stops once play has been pressed; cnt wraps to 0 after the last of the five
		// names.
		if(Config.isPressPlayNow == true) return;
		if(cnt > arrayAnimation.length - 1) cnt = 0;
		
		gameObject.GetComponent<Animation>().CrossFade((string)arrayAnimation[cnt]);
		
		if((string)arrayAnimation[cnt] == "chest"){
			AudioSource.PlayClipAtPoint(yell1, Vector3.zero, Config.SOUND_VOLUME*0.7f);
			// Six goom sounds 0.25 s apart span 1.25 s, and pound repeats that burst 2 s later.
			for(int x=0;x<6;x++){
		        Invoke("poundBoom",0.25f*x);
	     	}
	     	Invoke("pound",2f);
		}
		
		cnt++;
	}
	
	public void poundBoom(){
		AudioSource.PlayClipAtPoint(goom, Vector3.zero, Config.SOUND_VOLUME*2);
	}
	
	public void pound(){
		for(int x=0;x<6;x++){
	        Invoke("poundBoom",0.25f*x);
     	}
     	AudioSource.PlayClipAtPoint(yell1, Vector3.zero, Config.SOUND_VOLUME*0.7f);
	}
	
	/// <summary>
	/// Shuffles in place: each position, working down from the end, swaps with a random index at or
	/// below it.
	/// </summary>
	public void RandomizeArray(UnityScript.Lang.Array arr) {
		for (int i = arr.length - 1; i > 0; i--) {
			// Random.Range with int bounds excludes the maximum, so i+1 lets r equal i.
			int r = Random.Range(0,i+1);
			object tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
			}
	}
	
	public void Update () {
		
	}
}
