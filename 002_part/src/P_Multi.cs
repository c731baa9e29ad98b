using UnityEngine;

[System.Serializable]
public class P_Multi : MonoBehaviour {
	
	public GameObject effects;
	
	public void Start () {
	
	}
	
	public void Update () {
		
		// Hidden while a multiplier is active; reshown once canMulti is true again. Its renderers
		// and collider are switched, not the object, so Update goes on.
		foreach(Renderer r in GetComponentsInChildren<Renderer>()) r.enabled = Config.canMulti;
		GetComponent<Collider>().enabled = Config.canMulti;
		
	}
	
	public void OnTriggerEnter(Collider hit){
	
		if(hit.gameObject.tag == "Player")
		{
			
			if(effects) Game.addChild2(effects, transform.position.x, transform.position.y, transform.position.z);
			
			// Cleared before the delay starts, so other multiplier pickups hide next frame.
			Config.canMulti = false;
			PlayerControll.instance.canMultiDelay();
			Destroy(gameObject);
		}
		
	}
	
	
	
	
}
