/*
 * Shows the splash screen for 3.6 seconds, plays the fade tween, waits one second and then loads
 * scene 1, which is the scene UiManager.MainMenu also loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SplashScreen : MonoBehaviour {

	public string sponsorSite = "https://www.google.com";
	
	public TweenColor uiFade;
	
	public void Awake () {
		uiFade.Play(false);
	}
		
	public IEnumerator Start () {
		yield return new WaitForSeconds(3.6f);
		uiFade.Play(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevel(1);
	}
	
	public void Update () {
		
	}
	
	public void gotoSponsor () {
		
	}
	
	public void Main () {
	
	}
}
