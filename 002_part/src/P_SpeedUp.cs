using UnityEngine;

[System.Serializable]
public class P_SpeedUp : MonoBehaviour {
	public GameObject effects;
	
	public void Start () {
		
	}
	
	public void Update () {
		
		// Hidden while a speed boost is active; reshown once canSpeedUp is true again.
		if(!Config.canSpeedUp) gameObject.SetActiveRecursively(false);
		else gameObject.SetActiveRecursively(true);
		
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
