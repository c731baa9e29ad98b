using UnityEngine;

[System.Serializable]
public class P_SpeedUp : MonoBehaviour {
	public GameObject effects;
	
	public void Start () {
		
	}
	
	public void Update () {
		
		// Hidden while a speed boost is active; reshown once canSpeedUp is true again. Its
		// renderers and collider are switched, not the object, so Update goes on.
		foreach(Renderer r in GetComponentsInChildren<Renderer>()) r.enabled = Config.canSpeedUp;
		GetComponent<Collider>().enabled = Config.canSpeedUp;
		
	}
	
	public void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "Player"){
			
			// Unlike the other pickups, effects is used without a null check.
			Game.addChild2(effects, transform.position.x, transform.position.y, transform.position.z);
			Config.canSpeedUp = false;
			PlayerControll.instance.canSpeedUpDelay();
			Destroy(gameObject);
		}
		
	}
}
