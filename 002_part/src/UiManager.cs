/*
 * Drives the in-game HUD and screens. Each frame it refreshes the meter, crystal, high-score and
 * multiplier labels. It handles pause, timed tutorial hints and milestone popups. On death it
 * computes the score, saves the high score through PlayerControll and shows the game-over panel.
 * All run state lives in Config statics that survive scene loads, so resetProperties has to run
 * before the game or menu scene is reloaded.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UiManager : MonoBehaviour{
	
	public GameObject anchorparent;
	
	public UILabel textMeters;
	public UILabel textCrystals;
	public UILabel textHighest;
	public UILabel textMultiplier;
	public UILabel textHMultiplier;
	
	public GameObject textNewHighScore;
	public GameObject textBlinkNewHighScore;
	
	public UILabel textMeterUpdate;
	public UILabel textCrystalx10;
	
	public GameObject uiPauseScreen;
	
	public GameObject sponsorLogo;
	
	public GameOverScreen gameOverScreen;
	
	/// <summary>
	/// Set only when Main runs; PlayerControll reaches the HUD through this field for milestones,
	/// tutorials and game over.
	/// </summary>
	[System.NonSerialized]
	public static UiManager instance = null;
	
	public GameObject tutorialUp;
	public GameObject tutorialDown;
	public GameObject tutorialLeft;
	public GameObject tutorialRight;
	public GameObject tutorialKeys;
	
	public GameObject muteButton;
	public GameObject unMuteButton;
	
	public GameObject player;
	
	public IDNETSampleOld idnetSample;
	
	public void Start () {
	}
	
	public void mute(){
		AudioListener.volume = 0;
		Config.IS_MUTE = true;
	}
	
	public void unMute(){
		Config.IS_MUTE = false;
		AudioListener.volume = 1;
	}
	
	public void gotoMoreGames() {
	}
	
	private bool naCall = false; //na call na ang blinking
	
	public void callPause(){
		// After game over the pause screen is not shown, because CallGameOver has already frozen
		// play through GAME_IS_PAUSED.
		if(Config.IS_GAME_OVER) return;
		player.GetComponent<Animation>().Stop();
		uiPauseScreen.SetActiveRecursively(true);
		// GAME_IS_PAUSED makes PlayerControll skip movement, meter counting, footsteps and speed
		// increases.
		Config.GAME_IS_PAUSED = true;
		if(Config.IS_MUTE){
			muteButton.SetActiveRecursively(false);
			unMuteButton.SetActiveRecursively(true);
		}else{
			muteButton.SetActiveRecursively(true);
			unMuteButton.SetActiveRecursively(false);
		}
	}
	
	public void callUnPause(){
		player.GetComponent<Animation>().Play();
		uiPauseScreen.SetActiveRecursively(false);
		Config.GAME_IS_PAUSED = false;
		
		
		
	}
	
	/// <summary>
	/// m is a milestone from PlayerControll.updateMeters, so "3000" becomes "3000 Meters".
	/// </summary>
	public void callMeters (string m){
		textMeterUpdate.text = m + " Meters";
		textMeterUpdate.gameObject.GetComponent<Animation>().Play();
		
		
		
	}
	
	public void callScoreboard(){
		
		IDNETSampleOld.instance.showLeaderboard();
	}
	
	/// <summary>
	/// PlayerControll.deadBol calls this when the player dies.
	/// </summary>
	public void CallGameOver(){
		
		anchorparent.gameObject.SetActive(true);		
		Config.IS_GAME_OVER = true;
		Config.GAME_IS_PAUSED = true;
		// The HUD labels are optional; each one is hidden only if it is assigned.
		if(textMeters)
			textMeters.gameObject.SetActiveRecursively(false);
		if(textCrystals)
			textCrystals.gameObject.SetActiveRecursively(false);
		if(textHighest)
			textHighest.gameObject.SetActiveRecursively(false);
		if(textMultiplier)
			textMultiplier.gameObject.SetActiveRecursively(false);
		if(textHMultiplier)
			textHMultiplier.gameObject.SetActiveRecursively(false);
			
		sponsorLogo.SetActiveRecursively(false);
		
		// For example, 4200 meters with MULTIPLIER 20 gives 4200 × 21 = 88200; the +1 keeps the
		// score equal to the meters when no multiplier was collected.
		Config.SCORE = Config.METERS * (Config.MULTIPLIER + 1);
		
		// This must run before the comparison below because it reloads HIGH_SCORE from
		// PlayerPrefs; a run that just set the record then passes the >= test.
		PlayerControll.instance.saveHighScore();
		
		gameOverScreen.screen.SetActiveRecursively(true);
		textBlinkNewHighScore.SetActiveRecursively(false);
		if(Config.SCORE >= Config.HIGH_SCORE){
			IDNETSampleOld.instance.postScoreToLeaderBoard(Config.SCORE);
			textBlinkNewHighScore.SetActiveRecursively(true);
		}
		
		gameOverScreen.TextHScore.text = "HIGHSCORE "+"\""+Config.HIGH_SCORE+"\"";
		gameOverScreen.TextScore.text = "SCORE "+"\""+Config.SCORE+"\"";
		if(IDNETSampleOld.instance.isOnline){
			gameOverScreen.TextHScore.gameObject.SetActive(false);
			gameOverScreen.TextScore.gameObject.SetActive(false);
		}
				
				
		// The leaderboard opens 1.2 s after the game-over panel appears.
		Invoke("callScoreboard",1.2f);
	}
	
	public void callNewHighScore(){
		if(Config.IS_TUTORIAL_FINISHED == false) return;
		textNewHighScore.GetComponent<Animation>().Play();
	}
	
	public void callCrystalTime10(){
		textCrystalx10.gameObject.GetComponent<Animation>().Play();
	}
	
	public void RestartGame () {		
		resetProperties();//must stay on the top
		// Scene 2 is the run scene, reloaded with the Config statics just reset.
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Each hint shows for a fixed time and then hides. Only "right" marks the tutorial finished,
	/// which enables the high-score alert and the power-up timers in PlayerControll.Start on the
	/// next load.
	/// </summary>
	public IEnumerator tutorialSet(string what) {
		if(what=="up"){
			tutorialUp.SetActiveRecursively(true);
			yield return new WaitForSeconds(1.6f);
			tutorialUp.SetActiveRecursively(false);
		}
		if(what=="down"){
			tutorialDown.SetActiveRecursively(true);
			yield return new WaitForSeconds(1.5f);
			tutorialDown.SetActiveRecursively(false);
		}
		if(what=="left"){
			tutorialLeft.SetActiveRecursively(true);
			yield return new WaitForSeconds(1.5f);
			tutorialLeft.SetActiveRecursively(false);
		}
		if(what=="right"){
			tutorialRight.SetActiveRecursively(true);
			yield return new WaitForSeconds(1.5f);
			tutorialRight.SetActiveRecursively(false);
			Config.IS_TUTORIAL_FINISHED = true;
		}
		if(what=="keys"){
			tutorialKeys.SetActiveRecursively(true);
			yield return new WaitForSeconds(2.5f);
			tutorialKeys.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Config statics persist across scene loads, so every per-run counter and flag is put back to
	/// its starting value here; G_SPEED restarts at 15.
	/// </summary>
	public void resetProperties(){
			Config.METERS = 0;
			Config.SCORE = 0;
			Config.G_SPEED = 15;
			Config.CRYSTAL_COUNT = 0;
			Config.MULTIPLIER = 0;
			Config.HAS_MAGENT = false;
			Config.GOLEM_IS_DEAD = false;
			Config.GAME_IS_PAUSED = false;
			Config.IS_GAME_OVER = false;
			Config.getOutOnTurn = true;
			Config.corner = "none";
			Config.IS_SLIDING = false;
			Config.IS_JUMPING = false;
			Config.SUPER_SPEED = false;
			
			Config.canMagnet = false;
			Config.canSpeedUp = false;
			Config.canMulti = false;
	}
	
	public void MainMenu () {
		resetProperties();
		Application.LoadLevel(1);
	}
	
	public void Update () {
		if(naCall == false){
			// The score as CallGameOver computes it; naCall limits the alert to once per scene.
			if(Config.METERS*(Config.MULTIPLIER + 1) > Config.HIGH_SCORE){
				callNewHighScore();
				naCall = true;
			}
		}
		
		// The label text is rebuilt from Config every frame, so no other code has to push updates
		// to it.
		if(textMeters)
			textMeters.text = "Meters: "+Config.METERS;
		if(textCrystals)
			textCrystals.text = ""+Config.CRYSTAL_COUNT;
		if(textHighest)
			textHighest.text = "Highest "+Config.HIGH_SCORE;
		if(textMultiplier)
			textMultiplier.text = ""+Config.MULTIPLIER;
		
	}
	
	public void Main () {
		instance = (UiManager)FindObjectOfType(typeof(UiManager));
	}
}
