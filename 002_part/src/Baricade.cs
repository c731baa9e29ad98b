/*
 * Barricade trigger: during super speed it pushes the player back toward the track; otherwise a
 * front barricade reports a wall hit to the player controller.
 */
using UnityEngine;

[System.Serializable]
public class Baricade : MonoBehaviour {
	
	private PlayerControll mScript;
	
	public void Awake()
	{
		mScript = (PlayerControll)GameObject.FindWithTag("Player").GetComponent(typeof(PlayerControll));
	}
	
	
	public void OnTriggerStay(Collider hit) { 
		
		if(Config.SUPER_SPEED && hit.tag == "Player"){
			
			// This runs on every physics step while the two overlap, so the 3.3-unit push repeats
			// until the player leaves the trigger.
			if(gameObject.tag == "baricadeLeft") hit.gameObject.transform.Translate(Vector3.right * 3.3f);
			if(gameObject.tag == "baricadeRight") hit.gameObject.transform.Translate(Vector3.right * -3.3f);
			
		}
		
	}
	
	public void OnTriggerEnter(Collider hit)
	{
		if(this.tag == "baricadeFront" && hit.tag == "frontHit" && !Config.SUPER_SPEED) mScript.banggaWall();
		
	}
	
	
}
