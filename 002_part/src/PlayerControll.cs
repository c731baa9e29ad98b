/*
 * Moves the player forward each frame at speed × Config.G_SPEED and steers it with the arrow keys
 * and the accelerometer. Jumps, slides and corner turns are passed to MouseControll. Trigger tags
 * drive tutorials, power-ups, falls, obstacles and the spawning of level segments. Repeating
 * invokes raise G_SPEED, play footsteps and count meters, and UiManager announces every 1000-meter
 * milestone. Run state is kept in Config statics shared with UiManager, and every death goes
 * through deadBol.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerControll : MonoBehaviour{
	
	public float speed = 3f;	
	public GameObject gladbaSizer;
	public GameObject shadow;
	public GameObject spark;
	public SoundsGoliath soundsGoliath;
	
	private float prevSpeed;	
	private float speedManipulate = 10f;
	
	private string stringToStore;
	
	private Transform myTransform;
	private bool isLeft = false;
	private bool isRight = false;
	
	/// <summary>
	/// These flags are set while the player is inside a side barricade trigger and block sideways
	/// moves toward that side; OnTriggerStay sets them and OnTriggerExit clears them.
	/// </summary>
	private bool isOnBaricadeLeft = false;
	private bool isOnBaricadeRight = false;
	private bool isOnBaricadeFront = false;
	private bool isFalling = false;
	
	private float accelometer;
	
	private GameObject character;
	
	[System.NonSerialized]
	public static PlayerControll instance = null;
	
	/// <summary>
	/// isDone[i-1] marks whether milestone i × 1000 has been announced; meterCount holds the
	/// matching values 1000 to 100000. Start fills both.
	/// </summary>
	List<bool> isDone = new List<bool>();
	UnityScript.Lang.Array meterCount = new UnityScript.Lang.Array();
	
	private int cntLeft;
	private int cntRight;
	
	public void Start(){
		for(int a = 1; a <= 100; a++){
			isDone.Add(false);
			int m = a * 1000;
			meterCount.Push(m);
		}
		
		myTransform = transform;
		character = GameObject.FindWithTag("character");
		
		stringToStore = "777";	
		if(PlayerPrefs.GetInt(stringToStore) != null)
			Config.HIGH_SCORE = PlayerPrefs.GetInt(stringToStore);
		
		InvokeRepeating("addSpeed",6f,6f);
		InvokeRepeating("soundFootSteps",0.4f,0.4f);
		InvokeRepeating("updateMeters",0.05f,0.05f);
		
		// Once the tutorial is done, canMagnet, canSpeedUp and canMulti turn on 10, 40 and 90
		// seconds into the run.
		if(Config.IS_TUTORIAL_FINISHED){
			Invoke("c1",10f);
			Invoke("c2",90f);
			Invoke("c3",40f);
		}
	}
	
	public void updateMeters(){
		if(Config.GAME_IS_PAUSED) return;
		// Every 0.05 s this adds floor(speed × G_SPEED × 0.077). For example, speed 3 and G_SPEED
		// 15 give floor(3.465) = 3 per tick, which is 60 meters per second.
		Config.METERS = (int)(Config.METERS + Mathf.Floor(speed * Config.G_SPEED * 0.077f));
		
		
		// All 100 thresholds are checked on each tick. The isDone flags make sure each milestone
		// is announced only once, even when one tick passes several of them.
		for(int i = 1; i <= 100; i++){
			if(Config.METERS >= 1000 * i){
				if(isDone[i - 1] != true){
					UiManager.instance.callMeters(meterCount[i-1].ToString());
					print("BOOM!");
					isDone[i - 1] = true;
				}
			}
		}
	}
	
	/// <summary>
	/// The call is ignored while already boosted or paused, so prevSpeed is never overwritten with
	/// the boosted 7.72.
	/// </summary>
	public void setSuperSpeed(){
		if (Config.SUPER_SPEED || Config.GAME_IS_PAUSED) return;
		AudioSource.PlayClipAtPoint(soundsGoliath.soundSizeUp[0],Vector3.zero,Config.SOUND_VOLUME);
		Config.SUPER_SPEED = true;
		
		prevSpeed = speed;
		speed = 7.72f;
		character.GetComponent<Animation>().Play("run");
		gladbaSizer.GetComponent<Animation>().Play("gladbaSizeUp");
		// The boost lasts 12 s. After that, SUPER_SPEED, which also prevents falls and obstacle
		// deaths, stays on 1 s longer, or 2.33 s if the player is then in a corner.
		Invoke("stopSuperSpeed",12f);
	}
	
	public void stopSuperSpeed(){
		gladbaSizer.GetComponent<Animation>().Play("gladbaSizeDown");
		speed = prevSpeed;	
		Invoke("setToFalse",1f);
	}
	
	public void setToFalse(){	
		if(Config.corner != "none"){
			Invoke("trySpeedUpFalse",1.33f);
		}else{
			Config.SUPER_SPEED = false;
		}
	}
	
	public void trySpeedUpFalse(){
		Config.SUPER_SPEED = false;
	}
	
	public void soundFootSteps(){
		if(Config.IS_JUMPING == false && Config.GAME_IS_PAUSED == false && Config.IS_SLIDING == false){
			AudioSource.PlayClipAtPoint(soundsGoliath.soundFootStep[MyF.randomInt(0,soundsGoliath.soundFootStep.Length - 1)],Vector3.zero,Config.SOUND_VOLUME);
			
		}
	}
	
	public void soundJump(){
		AudioSource.PlayClipAtPoint(soundsGoliath.soundJump[MyF.randomInt(0,soundsGoliath.soundJump.Length - 1)],Vector3.zero,Config.SOUND_VOLUME);
	}
	
	public void soundSide(){
		AudioSource.PlayClipAtPoint(soundsGoliath.soundSide[MyF.randomInt(0,soundsGoliath.soundSide.Length - 1)],Vector3.zero,Config.SOUND_VOLUME);
	}
	
	public void soundSlide(){
		AudioSource.PlayClipAtPoint(soundsGoliath.soundSlide[MyF.randomInt(0,soundsGoliath.soundSlide.Length - 1)],Vector3.zero,Config.SOUND_VOLUME);
	}
	
	/// <summary>
	/// G_SPEED rises by 0.33 every 6 s except during a boost or pause, and stops once it goes above
	/// 30.
	/// </summary>
	public void addSpeed(){
		if(Config.G_SPEED > 30 || Config.SUPER_SPEED || Config.GAME_IS_PAUSED){
			
		}else{
			Config.G_SPEED += 0.33f;
		}
	}
	
	public void addSpark(){
		Game.addChild2(spark,transform.position.x,transform.position.y,transform.position.z);
	}
	
	public void Update(){
		if(Config.GAME_IS_PAUSED || Config.IS_GAME_OVER) return;
		myTransform.Translate(Vector3.forward * (speed * Config.G_SPEED * Time.deltaTime));
		checkArrowKeyPress();
			
		// Tilt on the y axis drifts the player sideways: a positive value moves left and a
		// negative value moves right, at 100 × tilt per second, unless a barricade blocks that
		// side.
		accelometer = Input.acceleration.y;
		
		forMovingAccelerometer();
		forFalling();
		
		
	}
	
	public void FixedUpdate () {
				
	}
	
	public void forMovingAccelerometer() {
			if(accelometer > 0 && isOnBaricadeLeft == false){
				myTransform.Translate(Vector3.left * (accelometer * 100 * Time.deltaTime));
			}else if(accelometer < 0 && isOnBaricadeRight == false){
				myTransform.Translate(Vector3.left * (accelometer * 100 * Time.deltaTime));
				
			}
	}
	
	public void forFalling(){
		if(isFalling){
			myTransform.Translate(Vector3.up * (-15 * Time.deltaTime));
		}
	}
		
	public void checkArrowKeyPress(){
		
		// While an arrow is held, the player slides sideways at 25 units per second; the flag is
		// raised on key down and cleared on key up.
		if(isLeft && isOnBaricadeLeft == false){	
			myTransform.Translate(Vector3.right * (-25 * Time.deltaTime));
			
		}
		
		if(isRight && isOnBaricadeRight == false){
			myTransform.Translate(Vector3.right * (25 * Time.deltaTime));
			
		}
		
		if(Input.GetKeyDown("a")){
			MouseControll.instance.faceLeft();
		}
		
		if(Input.GetKeyDown("d")){
			MouseControll.instance.faceRight();
		}
		
		if(Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow)){
			MouseControll.instance.jumpNow();	
		}
		
		if(Input.GetKeyDown("s") || Input.GetKeyDown(KeyCode.DownArrow)){
			MouseControll.instance.slideNow();
		}
		
		// Away from a corner the left arrow strafes. At a leftCorner it turns once and clears
		// getOutOnTurn, so it cannot turn again until OnTriggerExit leaves the corner.
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			if(Config.corner == "none"){	
				isLeft = true;
			}else if(Config.corner == "leftCorner" && Config.getOutOnTurn){
				Config.getOutOnTurn = false;
				MouseControll.instance.faceLeft();
			}
			
		}
		
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			if(Config.corner == "none"){
				isRight = true;
			}else if(Config.corner == "rightCorner" && Config.getOutOnTurn){
				Config.getOutOnTurn = false;
				MouseControll.instance.faceRight();
			}
			
		}
		
		if(Input.GetKeyUp(KeyCode.LeftArrow)){
			isLeft = false;
		}
		
		if(Input.GetKeyUp(KeyCode.RightArrow)){
			isRight = false;
		}
		
	}
	
	public void checkToTurnRight(){
		cntRight = 0;
	}
	
	public void checkToTurnLeft(){
		cntLeft = 0;
	}
	
		
	/// <summary>
	/// Saves the score only when it beats the stored best, then reloads HIGH_SCORE so Config
	/// matches the saved value.
	/// </summary>
	public void saveHighScore(){
		
		if(Config.SCORE > Config.HIGH_SCORE){
			PlayerPrefs.SetInt(stringToStore,Config.SCORE);
		}
		Config.HIGH_SCORE = PlayerPrefs.GetInt(stringToStore);
		
	}
	
	/// <summary>
	/// Using Stay rather than Enter keeps the barricade flags set for as long as the player
	/// overlaps the barricade.
	/// </summary>
	public void OnTriggerStay (Collider hit) {
		
		if(hit.gameObject.tag == "baricadeRight"){
			isOnBaricadeRight = true;
			
		}
		if(hit.gameObject.tag == "baricadeLeft"){
			isOnBaricadeLeft = true;
			
		}
	}
	
	/// <summary>
	/// Trigger tags are ignored while paused, which includes after game over, since CallGameOver
	/// sets GAME_IS_PAUSED.
	/// </summary>
	public void OnTriggerEnter (Collider hit) {
		if(Config.GAME_IS_PAUSED) return;
		if(hit.gameObject.tag == "baricadeFront"){
			isOnBaricadeFront = true;
		}
		switch(hit.tag){
			case "tutorialUp": StartCoroutine(UiManager.instance.tutorialSet("up")); break;
			case "tutorialDown": StartCoroutine(UiManager.instance.tutorialSet("down")); break;
			case "tutorialLeft": StartCoroutine(UiManager.instance.tutorialSet("left")); break;
			case "tutorialRight": StartCoroutine(UiManager.instance.tutorialSet("right")); break;
			case "tutorialKeys":StartCoroutine(UiManager.instance.tutorialSet("keys")); break;
			// The magnet lasts 10 seconds, then stopMagnet turns it off.
			case "magnet": Config.HAS_MAGENT = true; Invoke("stopMagnet",10f); break;
			case "multiplier":
				// Each multiplier pickup adds 10, and the final score is meters × (MULTIPLIER +
				// 1).
				Config.MULTIPLIER += 10;
				UiManager.instance.callCrystalTime10();
			 break;
			case "speedUp":setSuperSpeed(); break;
			// A fall is skipped while boosted or, for this generic tile, while jumping; a random
			// side chooses the fall animation.
			case "fallGround":  if(Config.SUPER_SPEED == false && Config.IS_JUMPING == false) { int axis = MyF.randomInt(0,1); if(axis == 0) fallRight(); else fallLeft(); } break;
			case "fallGroundRight": if(Config.SUPER_SPEED == false) fallRight(); break;
			case "fallGroundLeft": if(Config.SUPER_SPEED == false) fallLeft(); break;
			// Entering the end of a segment spawns the next one at the PointRegistry object's x
			// and z, at height 25.
			case "Ending": { 
				GameObject gob = GameObject.FindGameObjectWithTag("PointRegistry");
				StartCoroutine(PlaceGenerator.instance.generate(new Vector3(gob.transform.position.x,25,gob.transform.position.z)));
			 } break;
			// A wall kills unless the player is jumping, and an overhead obstacle kills unless the
			// player is sliding; a boost passes through both.
			case "gObs":if(Config.IS_JUMPING == false && Config.SUPER_SPEED == false) banggaWall(); break;
			case "uObs":if(Config.IS_SLIDING == false && Config.SUPER_SPEED == false) banggaSlide(); break;
			
		}
		
			
			
	}
	
	public void stopMagnet(){
		Config.HAS_MAGENT = false;
	}
	
	public void fallRight(){
		deadBol();
		shadow.SetActiveRecursively(false);
		character.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("fallRight");
	}
	
	public void fallLeft(){
		deadBol();
		shadow.SetActiveRecursively(false);
		character.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("fallLeft");
	}
	
	public void banggaSlide(){
		deadBol();
		character.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("slideDeath");
	}
	
	public void banggaWall(){
		deadBol();
		character.GetComponent<Animation>().Stop();
		character.GetComponent<Animation>().Play("wallDeath");
	}
	
	/// <summary>
	/// Every death runs through here: it plays a hit sound, stops forward motion and calls the
	/// game-over flow, which pauses the run.
	/// </summary>
	public void deadBol(){
		AudioSource.PlayClipAtPoint(soundsGoliath.soundHit[MyF.randomInt(0,soundsGoliath.soundHit.Length - 1)],Vector3.zero,Config.SOUND_VOLUME);
		speed = 0;
		Config.GOLEM_IS_DEAD = true;
		UiManager.instance.CallGameOver();
	}
	
	/// <summary>
	/// c1, c2 and c3 set canMagnet, canMulti and canSpeedUp; these helpers schedule them again
	/// after 40, 100 and 72 seconds.
	/// </summary>
	public void canSpeedUpDelay() {
		Invoke("c3",72f);
	}
	
	public void c3(){
		Config.canSpeedUp = true;
	}
	
	public void canMultiDelay(){
		Invoke("c2",100f);
	}
	
	public void c2(){
		Config.canMulti = true;
	}
	
	public void canMagnetDelay(){
		Invoke("c1",40f);
	}
	
	public void c1(){
		Config.canMagnet = true;
	}
	
	public void OnTriggerExit (Collider hit) {
		if(hit.gameObject.tag == "leftCorner" || hit.gameObject.tag == "rightCorner"){
			Config.getOutOnTurn = true;
		}
		if(hit.gameObject.tag == "baricadeRight"){
			isOnBaricadeRight = false;
			
		}
		if(hit.gameObject.tag == "baricadeLeft"){
			isOnBaricadeLeft = false;
			
		}
		if(hit.gameObject.tag == "baricadeFront"){
			isOnBaricadeFront = false;
		}
		string stage = hit.tag;
		switch(stage){
			// Leaving an Ending trigger destroys its parent, the segment just passed; the next
			// segment was already spawned when the trigger was entered.
			case "Ending": 
			print("kumalas");
			Destroy(hit.gameObject.transform.parent.gameObject);
			break;
		}
	}
	
		
	public void Main () {
		instance = (PlayerControll)FindObjectOfType(typeof(PlayerControll));
	}
}
