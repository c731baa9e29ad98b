using UnityEngine;

[System.Serializable]
public class P_Magnet : MonoBehaviour {
	
	public GameObject effect;
	
	public void Start () {
	
	}
	
	public void Update () {
		
		// Hidden while a magnet is already active; the pickup reappears once the delay resets
		// canMagnet. Its renderers and collider are switched, not the object, so Update goes on.
		foreach(Renderer r in GetComponentsInChildren<Renderer>()) r.enabled = Config.canMagnet;
		GetComponent<Collider>().enabled = Config.canMagnet;
		
	}
	
	public void OnTriggerEnter(Collider hit){
	
		if(hit.gameObject.tag == "Player")
		{
			if(effect) Game.addChild2(effect, transform.position.x, transform.position.y, transform.position.z);
			// Cleared before starting the delay so other magnet pickups hide on their next Update.
			Config.canMagnet = false;
			PlayerControll.instance.canMagnetDelay();
			
			Destroy(gameObject);
		}
		
	}
	
	
	
	
}
