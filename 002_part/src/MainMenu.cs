/*
 * Runs the main menu. It shows the mute or unmute button to match the stored mute state. On play
 * it fades out, starts the character running away and then loads scene 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour{
	[System.NonSerialized]
	public static bool saveSlotChosen;
	public GameObject character;
	public TweenColor fadeUI;
	private bool run=false;
	
	public GameObject muteButton;
	public GameObject unMuteButton;
	
	public GameObject onlineSaveScreen;
	
	public AudioClip soundWrar;
	
	/// <summary>
	/// Only the button that switches away from the current Config.IS_MUTE state is shown, so muted
	/// shows unmute.
	/// </summary>
	public void Start () {
		Config.isPressPlayNow = false;
		if(Config.IS_MUTE){
			muteButton.SetActiveRecursively(false);
			unMuteButton.SetActiveRecursively(true);
		}else{
			muteButton.SetActiveRecursively(true);
			unMuteButton.SetActiveRecursively(false);
		}
	}
	
	public void callLogin() {
	}
	
	public void Awake () {
		fadeUI.Play(false);
	}
	
	public void Update () {
		// gotoGame sets run; from then on the character drifts forward, left and up each frame
		// until the level loads.
		if(run == true){
			character.transform.Translate(Vector3.forward * (18 * Time.deltaTime));
			character.transform.Translate(Vector3.right * (-9 * Time.deltaTime));
			character.transform.Translate(Vector3.up * (5 * Time.deltaTime));
		}
	}
	
	public void gotoIPhone() {
	}
	
	public void gotoAndroid() {
	}
	
	public void gotoMoreGames() {
	}
	
	public void gotoIDI() {
	}
	
	public void mute(){
		AudioListener.volume = 0;
		Config.IS_MUTE = true;
	}
	
	public void unMute(){
		Config.IS_MUTE = false;
		AudioListener.volume = 1;
	}
	
	public IEnumerator gotoGame() {
		print(MainMenu.saveSlotChosen);
				
		Debug.Log(MainMenu.saveSlotChosen);
		AudioSource.PlayClipAtPoint(soundWrar,Vector3.zero,Config.SOUND_VOLUME);
		yield return new WaitForSeconds(0.2f);
		// isPressPlayNow also stops the menu character's animation cycle in GladbaMainmeu.boom.
		Config.isPressPlayNow = true;
		fadeUI.Play(true);
		character.GetComponent<Animation>().Play("run");
		run = true;
		// The two-second wait lets the fade and the run play out before scene 2 loads.
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(2);
	}
	
	public void Main () {
	
	}
}
