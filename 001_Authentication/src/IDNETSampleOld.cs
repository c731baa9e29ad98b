/*
 * Connects the game to the IDNET component. On wake it creates the panel object and asks it to try
 * autologin; afterwards it forwards save, load, score and leaderboard calls to the object named
 * IDNET through SendMessage. isOnline, set by IDNET after a successful login, gates those calls.
 */
using UnityEngine;
public class IDNETSampleOld : MonoBehaviour {
	
	
	private string Submitkey = string.Empty;
	private string Submitvalue = string.Empty;
	private string Retrievekey = string.Empty;
	private string RemoveKey = string.Empty;
	private string PostScore ="0";
	public string appID = "YOUR_APP_ID";
	private GameObject IDNETObject;
	public bool isOnline;
	public GameObject onlineSaveScreen;
	public UILabel scoreboardTrigger;
	public static IDNETSampleOld instance;
	public GameObject harang;
	
	// Use this for initialization
	void Awake()
	{
		
		// IDNET reads this static field on login success and when the registration form closes.
		instance = FindObjectOfType(typeof(IDNETSampleOld)) as IDNETSampleOld;
		 
		
		IDNET.Instance().init(appID);
		
		instantiateIDNET();
		GameObject temp = GameObject.Find("IDNET");
		// Find must return the object named IDNET that init created; otherwise temp is null and
		// SendMessage throws.
		temp.SendMessage("autologinIDNET");
		
	}
	
	


	public void instantiateIDNET(){
		
		IDNET.Instance().init(appID);
	}

	public void callBackLoginSuccess(){
		onlineSaveScreen.SetActive(false);
	}
	
	public void putColliderBehind(){
		harang.SetActive(true);
	}

	/// <summary>
	/// Turns on harang before showing the login form; closing the registration form turns it off.
	/// </summary>
	public void onOnlineSaved(){
		putColliderBehind();
		loginNow ();

	}

	public void onLocalSaved(){
		onlineSaveScreen.SetActive(false);
	}

	public void loginNow(){
		IDNETObject = GameObject.Find ("IDNET");
		IDNETObject.SendMessage("login");
	}

	public void submitScore( int val){
		if (!isOnline)
			return;
        // Packed in an array because SendMessage passes a single argument; IDNET.submit reads
        // index 0 as the key and index 1 as the value.
        string[] str1 ={"BestScoreKey", val.ToString()};

		IDNETObject = GameObject.Find ("IDNET");
		IDNETObject.SendMessage("submit", str1);

	}
	public void postScoreToLeaderBoard(int val){
		
		if (!isOnline)
			return;

		int randomscore = val;
		instantiateIDNET();
		GameObject IDNETScore= GameObject.Find ("IDNET");
		IDNETScore.SendMessage("postscore", randomscore);

		print ("posting scores to leaderboard...");
	}
	
	public void getScore() {
		if (!isOnline)
			return;

		string key = "BestScoreKey";
		IDNETObject = GameObject.Find ("IDNET");
		IDNETObject.SendMessage("retrieve", key);
	}
	
	public void showLeaderboard() {
		if (!isOnline)
			return;

		IDNETObject = GameObject.Find ("IDNET");
		instantiateIDNET ();
		IDNETObject.SendMessage("leaderboard");
	}

	void OnGUI(){

	    
	}

	void Update(){
	}
	
}
