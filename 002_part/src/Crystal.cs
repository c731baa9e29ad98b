/*
 * Collectible crystal: while a magnet is active it drifts toward the player, and once the magnet
 * collider hits it, it flies off, plays its sound, counts toward the total and deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class Crystal : MonoBehaviour {
	
	public AudioClip hitSound;
	
	private bool isHit;
	private Transform myTransform;
	private GameObject player;
	private bool isDone;
	private float dst;
	
	
	public void Start()
	{
		player = GameObject.FindWithTag("Player");
		myTransform = transform;
	}
	
	
	public void hit()
	{
		isHit = true;
	}
	
	public void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "magnetHit") this.hit();
	}
	
	
	public void Update()
	{
		if(Config.HAS_MAGENT){
			dst = Vector3.Distance(myTransform.position, player.transform.position);
			// Within 25 units the lerp factor 7.7 * deltaTime closes about 13% of the remaining
			// gap per frame at 60 fps.
			if(dst < 25){
				myTransform.position = Vector3.Lerp(myTransform.position, player.transform.position, 7.7f * Time.deltaTime);
			}
		}
		
		if(isHit)
		{
			myTransform.Translate(Vector3.forward * (90 * Time.deltaTime));
			myTransform.Translate(Vector3.up * (50 * Time.deltaTime));
			myTransform.Translate(Vector3.left * (40 * Time.deltaTime));
			
			if(!isDone)
			{
				if(hitSound) AudioSource.PlayClipAtPoint(hitSound, new Vector3(0,0,0), 0.4f);
				
				// The check runs before the increment, so the 1st, 26th and 51st crystals each add
				// a spark and raise MULTIPLIER.
				if(Config.CRYSTAL_COUNT % 25 == 0) {
					
					PlayerControll.instance.addSpark();
					Config.MULTIPLIER++;
					
				}
				Config.CRYSTAL_COUNT++;
				
				Vector3 scale = myTransform.localScale;
				scale.x = scale.x * 0.7f;
				scale.y = scale.y * 0.7f;
				scale.z = scale.z * 0.7f;
				myTransform.localScale = scale;
				gameObject.SetActiveRecursively(false);
				isDone = true;
			}
			
		}
		
	}
	
}
