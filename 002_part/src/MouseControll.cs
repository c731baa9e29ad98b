/*
 * Swipe input and jump motion for the player. A mouse press and release are compared to decide on
 * a corner turn, a jump or a slide, and Update also integrates the jump arc. Corner state comes
 * from trigger enter and exit and is mirrored into Config.corner, and turns happen only inside the
 * matching corner trigger. The jump and slide flags live in Config so other scripts can see them.
 */
using UnityEngine;

[System.Serializable]
public class MouseControll : MonoBehaviour {

	public GameObject character;

	private float xDown;
	private float xUp;
	private float yUp;
	private float yDown;
	
	private float swipeValue;
	
	//for jumping
	private float speedUp;
	private float yVel;
	private float yAcc;
	/// <summary>
	/// Ground height captured in Start; every jump snaps back to exactly this y when it lands.
	/// </summary>
	private float startJump;
	
	[System.NonSerialized]
	public static MouseControll instance;
	public string corner;
	
	public MouseControll(){
		speedUp = 25;
		corner = "none";
	}
	
	public void Start(){
		yVel = speedUp;
		yAcc = 80;
		startJump = transform.position.y;
	}
	
	
	public void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag == "leftCorner") { corner = "leftCorner"; Config.corner = "leftCorner"; }
		if(hit.gameObject.tag == "rightCorner") {  corner = "rightCorner"; Config.corner = "rightCorner"; }
	}
	
	public void OnTriggerExit(Collider hit)
	{
		if(hit.gameObject.tag == "leftCorner") { corner = "none"; Config.corner = "none"; }
		if(hit.gameObject.tag == "rightCorner") { corner = "none"; Config.corner = "none"; }
	}
	
	public void Update () {
		
		// With yVel 25 and yAcc 80 the arc peaks after about 0.31 s at about 3.9 units and lands
		// after about 0.63 s.
		if(Config.IS_JUMPING) {
			transform.Translate(Vector3.up * (yVel * Time.deltaTime));
			yVel -= yAcc * Time.deltaTime;
			
			if(transform.position.y <= startJump)
			{
				yVel = speedUp;
				
				if(!Config.GOLEM_IS_DEAD) character.GetComponent<Animation>().Play("run");
				Config.IS_JUMPING = false;
			
				Vector3 pos = transform.position;
				pos.y = startJump;
				transform.position = pos;
			}
			
			
		}
		
		// Input is ignored after death and during super speed, but a jump already in progress
		// still finishes above.
		if(Config.GOLEM_IS_DEAD || Config.SUPER_SPEED) return;
		
		// Despite their names, xUp and yUp hold the press position and xDown and yDown hold the
		// release position.
		if(Input.GetMouseButtonDown(0)) {
			xUp = Input.mousePosition.x;
			yUp = Input.mousePosition.y;

		}

		if(Input.GetMouseButtonUp(0)) {
			xDown = Input.mousePosition.x;
			yDown = Input.mousePosition.y;
			
			//On left/right
			swipeValue = xDown - xUp;
			// A horizontal swipe of more than 100 pixels turns only when the player is inside the
			// matching corner trigger.
			if(swipeValue < -100) { if(corner == "leftCorner")  faceLeft(); }
			if(swipeValue > 100) { if(corner == "rightCorner") faceRight(); }

			Config.CURRENT_R = (int)( transform.eulerAngles.y );
			
			
			//On jump/slide
			swipeValue = yUp - yDown;
			// Press minus release below -80 means the release was more than 80 pixels above the
			// press, which jumps; above 155 means a downward drag, which slides and can start even
			// mid-jump.
			if(!Config.IS_JUMPING && !Config.IS_SLIDING && (swipeValue < -80)) jumpNow();
			if(!Config.IS_SLIDING && (swipeValue > 155)) slideNow();
			
		}
	}
	
	public void slideNow(){
		
		if(Config.IS_SLIDING) return;
		
		print ("slide!");
		
		
		PlayerControll.instance.soundSlide();
		
		character.gameObject.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("slide");
		
		Config.IS_SLIDING = true;
		
		// The slide lasts 0.64 s; stopSlide then clears IS_SLIDING, unless the golem is dead.
		Invoke("stopSlide", 0.64f);
	}
	
	public void jumpNow(){
		if(Config.IS_JUMPING) return;
		
		print ("jump!");
		
		PlayerControll.instance.soundJump();
		
		character.GetComponent<Animation>().Play("jump");
		
		
		yVel = speedUp;
		
		Config.IS_JUMPING = true;
	}
	
	public void backToRun(){
		
		
		if(Config.GOLEM_IS_DEAD) return;
		
		
		character.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("run");
		
		Config.IS_JUMPING = false;
	}
	
	public void stopSlide(){
		
		if(Config.GOLEM_IS_DEAD) return;
		
		
		
		
		character.GetComponent<Animation>().Play("run");
		
		Vector3 angles = character.gameObject.transform.eulerAngles;
		angles.x = 0;
		// Zeroes the character's x tilt left over from the slide.
		character.gameObject.transform.eulerAngles = angles;
		
		Config.IS_SLIDING = false;
	}
	
	public void jump(){

		
	}
	

	
	/// <summary>
	/// Same turn as faceLeft but without the super-speed check.
	/// </summary>
	public void faceLeft2(){
		if(corner == "leftCorner"){
		
		Vector3 angles = transform.eulerAngles;
		angles.y = angles.y - 90;
		transform.eulerAngles = angles;
		PlayerControll.instance.soundSide();
		
		}
		
		
	}
	
	public void faceRight2(){
		
		if(corner == "rightCorner"){
		
		Vector3 angles = transform.eulerAngles;
		angles.y = angles.y + 90;
		transform.eulerAngles = angles;
		PlayerControll.instance.soundSide();
		
		}
	}
	
	public void faceLeft(){
		
		if(Config.SUPER_SPEED) return;
		
		if(corner == "leftCorner"){
			
			Vector3 angles = transform.eulerAngles;
			angles.y = angles.y - 90;
			transform.eulerAngles = angles;
			PlayerControll.instance.soundSide();
		
		}
	}
	
	
	public void faceRight(){
		if(Config.SUPER_SPEED) return;
		
		if(corner == "rightCorner"){
		
			Vector3 angles = transform.eulerAngles;
			angles.y = angles.y + 90;
			transform.eulerAngles = angles;
			PlayerControll.instance.soundSide();
		
		}
	}
	
	public void Main(){
		// instance stays null until something calls Main.
		instance = (MouseControll)FindObjectOfType(typeof(MouseControll));
	}
	
}
