/*
 * Runs an in-game login, registration and leaderboard panel against a remote user API, and sends
 * save, load, delete and score requests for the signed-in player. The public entry points login,
 * register and leaderboard only set mode fields; OnGUI draws whichever form those fields select on
 * every GUI pass. Every request goes through the WaitForRequest coroutine, which waits for the
 * reply, parses it by action name and writes results into PlayerPrefs and the fields OnGUI reads.
 * retrieve, remove, submit and postscore need a session key already stored in PlayerPrefs by login
 * or autologin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BestHTTP;
using SimpleJSON;
using System;


public class IDNET : MonoBehaviour {
	public static  IDNET _instance;
	/// <summary>
	/// Static flag that Awake checks to keep a single live component; being static, it stays set
	/// across scene loads.
	/// </summary>
	public static bool _instanceFound;
	/// <summary>
	/// Selects the form OnGUI draws: 0 login, 1 registration, 2 leaderboard.
	/// </summary>
	private int GUIEnabler = 0;
	/// <summary>
	/// Set to 1 while a request is in flight, which makes OnGUI draw the loading image; 2 after the
	/// reply hides it again.
	/// </summary>
	private int LoadingEnabler = 0;
	/// <summary>
	/// At 1 the response text is drawn over the panel; the delayed Disable methods set it to 2 to
	/// hide it, and its starting 0 hides it as well.
	/// </summary>
	private int OutputEnabler = 0;
	/// <summary>
	/// Master switch: OnGUI draws nothing while this is false.
	/// </summary>
	private bool IDNETEnabler = false;
	/// <summary>
	/// Message shown while OutputEnabler is 1, set in WaitForRequest from the reply or from a
	/// network error.
	/// </summary>
	private string response = string.Empty;
	/// <summary>
	/// Base for the login, register, retrieve, remove and submit endpoints; each request appends
	/// its action name.
	/// </summary>
	private string API_URL ="https://www.id.net/api/user_data/";
	/// <summary>
	/// The app id is appended to this to form the leaderboard query.
	/// </summary>
	private string Leaderboard_API_URL ="https://www.id.net/api/v1/json/leaderboard?client_id=";
	/// <summary>
	/// postscore appends score.json to this base.
	/// </summary>
	private string PostScore_API_URL ="https://www.id.net/api/";
	private string autologinstring=string.Empty;
	/// <summary>
	/// midX and midY are set once in Start and anchor every rectangle in OnGUI.
	/// </summary>
	private float midX;
	private float midY;
	private string status = string.Empty;
	private string loginPassword = string.Empty;
	private string registerEmail = string.Empty;
	private string registerPassword = string.Empty;
	private string nickname = string.Empty;
	/// <summary>
	/// Static, so init can set it for all copies and the request methods read it from any instance.
	/// </summary>
	public static string app_id = string.Empty;
	/// <summary>
	/// Filled by autologin or from PlayerPrefs, and rewritten by the login text field on each GUI
	/// pass.
	/// </summary>
	public static string loginEmail = string.Empty;
	
	
	public GUIStyle statusStyle;
	public GUIStyle loginButStyle;
	
	public GUIStyle linkStyle;
	public GUIStyle responseStyle;
	public GUIStyle leaderboardeStyle;
	public Texture2D CloseButtonTexture;
	public Texture LoadingBar;
	public Texture2D ResponseImage;
	public GUISkin IdnetSkin;
	public Texture logo;
	Vector2 scrollPosition;
	public Font Arial;

	
	/// <summary>
	/// Returns _instance, creating one with new when the field is null; callers use it only to
	/// reach init, which works through static state and Instantiate.
	/// </summary>
	public static IDNET Instance(){
		if(_instance == null)
		{
			_instance = new IDNET();
		}
		return _instance;
	}
	
	
	/// <summary>
	/// The first component to wake sets the static flag and survives scene loads; any later one
	/// destroys its own GameObject at once.
	/// </summary>
	void Awake(){
		if (_instanceFound){
			Destroy(this.gameObject);
			return;
		}
		
		_instanceFound = true;
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start () {
		// Screen size is an int, so the halving is integer division: on an 800x600 screen midX is
		// 300 and midY is 325.
		midX = Screen.width / 2 -100;
		midY = Screen.height / 2 +25;

	}

	/// <summary>
	/// Stores the app id in a static field and instantiates the IDNET prefab from Resources; each
	/// call makes a new copy.
	/// </summary>
	public void init(string appid ){
		app_id = appid;
		GameObject go = (GameObject) Instantiate(Resources.Load("IDNET"));
		go.transform.position = new Vector3(0, 0, 0);
		go.transform.localScale = new Vector3(1,1,1);
		// The exact name matters: GameObject.Find and the page script's SendMessage both locate
		// the object by the name IDNET.
		go.name="IDNET";

	}
	
	/// <summary>
	/// Reached through SendMessage. Without a saved session it asks the host page to fetch one;
	/// with a saved session it only restores the email into the login field.
	/// </summary>
	private void autologinIDNET(){
		// Web player builds reach the player through the page's u.getUnity(), other builds through
		// a global SendMessage; the two script strings differ only in that call.
		if(Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer){
			if(!PlayerPrefs.HasKey("sessionKey")){
				// The injected script loads a JSONP request whose callback hands the reply,
				// serialized as JSON, to the autologin method of the object named IDNET.
				string js = @"function idnet_autologin(object){
	      u.getUnity().SendMessage('IDNET', 'autologin', JSON.stringify(object));
	    }
		  var js = document.createElement('script');
js.src ='https://www.id.net/api/user_data/autologin?callback=idnet_autologin&app_id="+app_id+@"';
var first = document.getElementsByTagName('script')[0];
first.parentNode.insertBefore(js, first);
";
		
				Application.ExternalEval(js);
			}
			else{
				string temp=string.Empty;
				temp = PlayerPrefs.GetString("email");
				temp = temp.Remove(0,1);
				temp = temp.Remove(temp.Length-1,1);
				loginEmail = temp;
			}
			
		}else{
			if(!PlayerPrefs.HasKey("sessionKey")){
				string js = @"window.idnet_autologin = function (object){
	      		SendMessage('IDNET', 'autologin', JSON.stringify(object));
	    }
		  var js = document.createElement('script');
js.src ='https://www.id.net/api/user_data/autologin?callback=idnet_autologin&app_id="+app_id+@"';
var first = document.getElementsByTagName('script')[0];
first.parentNode.insertBefore(js, first);
";
				Application.ExternalEval(js);
				}
			else{
				string temp=string.Empty;
				temp = PlayerPrefs.GetString("email");
				temp = temp.Remove(0,1);
				temp = temp.Remove(temp.Length-1,1);
				loginEmail = temp;
			}
		}
		
	}
	
	/// <summary>
	/// Callback from the page script. Only the first key of the reply is tested: anything other
	/// than error counts as success, and the session key and user fields are stored in PlayerPrefs
	/// still quoted, for the request methods to strip later.
	/// </summary>
	void autologin (string response_autologin){
		if(response_autologin != null){
			autologinstring = response_autologin;
			JSONObject j = new JSONObject(autologinstring);
			if(j.keys[0] != "error"){
				string temp=string.Empty;
				PlayerPrefs.SetString("sessionKey", j["sessionKey"].ToString());
				PlayerPrefs.SetString("email", j["user"]["email"].ToString());
				PlayerPrefs.SetString("nickname", j["user"]["nickname"].ToString());
				PlayerPrefs.SetString("pid", j["user"]["pid"].ToString());
				temp = PlayerPrefs.GetString("email");
				temp = temp.Remove(0,1);
				temp = temp.Remove(temp.Length-1,1);
				loginEmail = temp;
			}
		}
	}
		
	

	/// <summary>
	/// Immediate-mode drawing, so each form is rebuilt and its text fields copied back into the
	/// backing fields on every GUI event.
	/// </summary>
	void OnGUI(){
		if(IDNETEnabler){
			if(GUIEnabler==0){
				GUI.skin= IdnetSkin;
				GUI.skin.settings.cursorColor = Color.blue;
				GUI.skin.settings.selectionColor = Color.grey;
				GUI.skin.settings.doubleClickSelectsWord= true;
				GUI.skin.settings.cursorFlashSpeed =1f;
				GUI.skin.font =Arial;
				GUI.Box (new Rect(midX-60,midY-135,310,220), "Login");
		
				GUI.Label (new Rect(midX -150,midY-95,300,20), status, statusStyle);
				GUI.Label (new Rect(midX-40,midY-65,95,22), "Email");
				GUI.Label (new Rect(midX-40,midY-35,95,22), "Password");
				loginEmail = GUI.TextField(new Rect(midX+40, midY-65, 170,22), loginEmail);
				// Indexing the string "*" yields the char used to mask the password.
				loginPassword = GUI.PasswordField(new Rect(midX+40, midY - 35, 170,22), loginPassword, "*"[0]);
				// The form stays up; the result arrives later through WaitForRequest, which shows
				// a message and closes the panel on success.
				if (GUI.Button(new Rect(midX+40 , midY-5 , 170,30), "LOGIN", loginButStyle))
				{
					
					loginAPI();
					
				}
				// Closing also sets the mode to 1, so the panel reopens on the registration form
				// unless login() resets the mode to 0.
				if (GUI.Button(new Rect(midX + 220, midY - 132, 25,25), CloseButtonTexture, GUIStyle.none))
				{
					IDNETEnabler = false;
					GUIEnabler =1;
					
					
				}
				
				if (GUI.Button(new Rect(midX + 40, midY + 30, 80, 18), "Forgot Password?", linkStyle))
				{
					Application.OpenURL("https://www.id.net/accounts/password/new");
					
				}		
				GUI.Label (new Rect(midX -45,midY+45,160,20), "Don't have an account?");
				if (GUI.Button(new Rect(midX+110 , midY+48 , 120,15), "Create an Account" , linkStyle))
				{
					
					// Switches to the registration form on the next GUI pass; the panel stays
					// enabled.
					GUIEnabler = 1;
				}
				if (GUI.Button(new Rect(midX+200, midY +65, 140,30), logo, linkStyle))
				{
					Application.OpenURL("https://www.id.net");
					
				}
			}
			else if (GUIEnabler ==1){
				
				GUI.skin= IdnetSkin;
				GUI.skin.settings.cursorColor = Color.black;
				GUI.Box (new Rect(midX-60,midY-135,310,220), "Register Your Account");
				GUI.Label (new Rect(midX -150,midY-95,300,20), status, statusStyle);
				GUI.Label (new Rect(midX-50,midY-65,95,22), "Email");
				GUI.Label (new Rect(midX-50,midY-35,95,22), "Nick Name");
				GUI.Label (new Rect(midX-50,midY-5,95,22), "Password");
				registerEmail = GUI.TextField(new Rect(midX+40, midY-65, 170,22), registerEmail);
				nickname = GUI.TextField(new Rect(midX+40, midY-35, 170,22), nickname);
				registerPassword = GUI.PasswordField(new Rect(midX+40, midY - 5, 170,22), registerPassword, "*"[0]);
				if (GUI.Button(new Rect(midX+40 , midY+25 , 170,30), "REGISTER", loginButStyle))
				{
					registerapi();
				}
				if (GUI.Button(new Rect(midX + 220, midY - 132, 25,25), CloseButtonTexture, GUIStyle.none))
				{
					// Deactivates the object that IDNETSampleOld.putColliderBehind turns on;
					// IDNETSampleOld.instance must be set or this throws.
					IDNETSampleOld.instance.harang.SetActive(false);
					IDNETEnabler = false;
					GUIEnabler =0;
				}
				if (GUI.Button(new Rect(midX+200, midY +65, 140,30), logo, linkStyle))
				{
					Application.OpenURL("https://www.id.net");
					
				}
			}
			else if (GUIEnabler == 2){
				// curBoard drops by 22 before each row, so row 1 sits at midY-88 and row 10 at
				// midY+110.
				float curBoard = 110;
				GUI.skin= IdnetSkin;
				GUI.skin.settings.cursorColor = Color.black;
				leaderboardeStyle.normal.textColor = Color.red;
				GUI.Box (new Rect(midX-60,midY-135,310,280), "Leaderboard");
				GUI.Label (new Rect(midX -150,midY-95,300,20), status, statusStyle);
				// Rows come from the User_N keys that the leaderboard reply wrote into
				// PlayerPrefs, not from the live response; at most ten are drawn.
				if(PlayerPrefs.GetInt("leaderboard_count")>10 ){
					for(int i=0;i<10;i++){
						curBoard = curBoard-22;
						
						GUI.Label (new Rect(midX-30,midY-curBoard,135,22),"("+(i+1).ToString() +") " + PlayerPrefs.GetString("User_" + (i+1).ToString() + "_nickname") , leaderboardeStyle);
						GUI.Label (new Rect(midX+150,midY-curBoard,95,22), PlayerPrefs.GetInt("User_" + (i+1).ToString()  + "_score").ToString(), leaderboardeStyle);
					}
				}
				else{
					// Draws one row per stored entry; a missing count reads as 0 and draws none.
					for(int j=0;j<=PlayerPrefs.GetInt("leaderboard_count")-1;j++){
						curBoard = curBoard-22;
						GUI.Label (new Rect(midX-30,midY-curBoard,135,22),"("+(j+1).ToString() +") " + PlayerPrefs.GetString("User_" + (j+1).ToString() + "_nickname") , leaderboardeStyle);
						GUI.Label (new Rect(midX+150,midY-curBoard,95,22), PlayerPrefs.GetInt("User_" + (j+1).ToString()  + "_score").ToString(), leaderboardeStyle);
					}
				}	
				if (GUI.Button(new Rect(midX + 220, midY - 132, 25,25), CloseButtonTexture, GUIStyle.none))
				{
					IDNETEnabler = false;
					GUIEnabler = 0;
				}
				if (GUI.Button(new Rect(midX+200, midY +120, 140,30), logo, linkStyle))
				{
					Application.OpenURL("https://www.id.net");
					
				}
			}
			// The loading image and the response text are drawn on top of whichever form is
			// showing.
			if (LoadingEnabler ==1){
				GUI.Box (new Rect(midX+70,midY-100,60,60), LoadingBar, GUIStyle.none);
			}
			if (OutputEnabler == 1){
				responseStyle.normal.textColor = Color.red;
				responseStyle.fontSize =10;
				GUI.Label (new Rect(midX -42,midY-104,220,220), response,responseStyle);
				
			}
		}
	}
	/// <summary>
	/// Run through Invoke after a delay to hide the response text; the form underneath stays as it
	/// was.
	/// </summary>
	void DisableOutputEnabler(){
		OutputEnabler = 2;
	}
	
	/// <summary>
	/// Hides the message and reopens the login form with the panel shown; after a successful login,
	/// DisableLoginOnSucess then closes it.
	/// </summary>
	void DisableOutputEnabler2(){
		OutputEnabler = 2;
		GUIEnabler =0;
		IDNETEnabler = true;
	}
	void DisableLoginOnSucess(){
		IDNETEnabler = false;
		GUIEnabler =0;
	}
	/// <summary>
	/// Opens the panel on the login form; the other entry points set their own mode the same way.
	/// </summary>
	public void login(){
		GUIEnabler = 0;
		IDNETEnabler = true;
	}
	
	public void register(){
		GUIEnabler =1;
		IDNETEnabler = true;
	}
	public void leaderboard(){
		GUIEnabler =2;
		IDNETEnabler = true;
		// Until the reply overwrites them, the values already stored in PlayerPrefs are drawn.
		leaderboardapi();
	}

	
	/// <summary>
	/// Posts app_id, email and password as JSON; the reply is handled in WaitForRequest under the
	/// action login.
	/// </summary>
	public void loginAPI( )
	{
		string url = API_URL +"login";
		JSONClass json = new JSONClass ();
		json.Add("app_id",   app_id);
		json.Add("login",   loginEmail);
		json.Add("password",   loginPassword);
		byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
		Dictionary<string, string> header = new Dictionary<string, string>();
		header.Add("Content-Type", "application/json");

		// Passing a body makes WWW send a POST; the coroutine owns all reply handling.
		WWW www = new WWW(url, data, header);           
		StartCoroutine(WaitForRequest(www,"login"));
		
	}


	
	/// <summary>
	/// Shared reply handler for every request. It checks progress at the end of each frame and
	/// shows the loading image until progress reaches 1, then yields the WWW itself so the request
	/// is complete before error and text are read. The action string picks which parser runs.
	/// </summary>
	IEnumerator WaitForRequest(WWW www, string action)
	{
		bool tDone = false;
		while (!tDone)
		{
			LoadingEnabler =1;
			if(www.progress == 1.0f){
				LoadingEnabler =2;
				tDone = true;			
			}
			yield return new WaitForEndOfFrame();
		}
		yield return www;

		// check for errors
		if (www.error == null)
		{
			
			if (action == "login"){
				JSONObject j = new JSONObject(www.text);
				OutputEnabler =1;
				// Only the first key decides: a reply whose first key is error is a failure
				// whatever else it holds.
				if (j.keys[0] == "error" ){
					response =j["error"].ToString() + ",Please\n try again";
					// Cancelling first means a repeat failure restarts the 1.4 s timer instead of
					// stacking a second one.
					CancelInvoke("DisableOutputEnabler");
					Invoke("DisableOutputEnabler",1.4f);
				    print("WWW Response Error "+ j["error"].ToString());
				}
				else{
					response ="Login Sucessfull";
					CancelInvoke("DisableLoginOnSucess");
					CancelInvoke("DisableOutputEnabler2");
					// The message hides at 1.1 s and the login form is drawn again, then the panel
					// closes at 1.5 s, so the form reappears for about 0.4 s.
					Invoke("DisableLoginOnSucess",1.5f);
					Invoke("DisableOutputEnabler2",1.1f);
					PlayerPrefs.SetString("sessionKey", j["sessionKey"].ToString());
					PlayerPrefs.SetString("email", j["user"]["email"].ToString());
					PlayerPrefs.SetString("nickname", j["user"]["nickname"].ToString());
					PlayerPrefs.SetString("pid", j["user"]["pid"].ToString());
					// Marks the sample online so its score, save and leaderboard calls stop
					// returning early.
					IDNETSampleOld.instance.isOnline = true;
					IDNETSampleOld.instance.callBackLoginSuccess();
					
					
				}

			}
			else if (action == "register"){
				JSONObject j = new JSONObject(www.text);
				OutputEnabler = 1;
				// Registration fails when the first key starts with err, and the message shows the
				// errors field.
				if (j.keys[0].StartsWith("err")){
					response = "Registeration Failed,\n" + j["errors"].ToString();
					CancelInvoke("DisableOutputEnabler");
					Invoke("DisableOutputEnabler",2f);
					print("WWW Response Error "+ j["errors"].ToString());
				}
				else{
					response = "Registeration Sucessfull";
					CancelInvoke("DisableOutputEnabler2");
					// After a successful registration the panel returns to the login form instead
					// of closing.
					Invoke("DisableOutputEnabler2",1.4f);
				}
			}
			else if (action == "submit"){
				JSONObject j = new JSONObject(www.text);
				if (j.keys[0] == "error" ){
					print("WWW Response Error "+ j["error"].ToString());
				}
				else{
					print(" Submit Success");
				}
			}
			else if (action == "retrieve"){
				JSONObject j = new JSONObject(www.text);
				if (j.keys[0] == "error" ){
					print("WWW Response Error "+ j["error"].ToString());
				}
				else{
					// The result goes to the PlayerPrefs key value, with its quotes stripped;
					// callers read it from there, since retrieve returns nothing.
					PlayerPrefs.SetString("value", j["jsondata"].ToString());
					string temp;
					temp = PlayerPrefs.GetString("value");
					temp = temp.Remove(0,1);
					temp = temp.Remove(temp.Length-1,1);
					PlayerPrefs.SetString("value", temp);
					print(" Retrieve Success");
				}
			}
			else if (action == "remove"){
				JSONObject j = new JSONObject(www.text);

			}
			else if (action == "postscore"){
				JSONObject j = new JSONObject(www.text);
				// The raw body is checked before the parsed keys: a plain true or false is the
				// whole reply; anything else is tested for an error key.
				if (www.text == "true" ){
					print("Score post successfull");
				}
				else if (www.text == "false"){
					print("Score can only be Numeric ");
				}
				else if (j.keys[0] == "error" ){
					print("WWW Response Error "+ j["error"].ToString());
				}
			}
			else if (action =="leaderboard"){
				JSONObject j = new JSONObject(www.text);
				if (j.keys[0] == "data" ){
					// Set before the rows, so an empty list clears the count too.
					PlayerPrefs.SetInt("leaderboard_count", j["data"].Count);
					// Rows are stored 1-based to match the keys OnGUI reads. Each score must parse
					// as an int, or int.Parse throws and the remaining rows are not written.
					for ( int i=0;i<=j["data"].Count-1;i++){
						PlayerPrefs.SetString("User_" + (i+1).ToString() + "_id", j["data"][i]["user"]["id"].ToString());
						PlayerPrefs.SetString("User_" + (i+1).ToString() + "_nickname", j["data"][i]["user"]["nickname"].ToString());
						PlayerPrefs.SetInt("User_" + (i+1).ToString() + "_score", int.Parse(j["data"][i]["score"].ToString()));
					}
				}
			}
			// For login only the action name is logged, so the reply holding the session key stays
			// out of the log.
			Debug.Log("WWW Ok!: " + (action == "login" ? action : www.text));
		}
		else{
			// Any transport error, whatever the action, shows the same timeout message for 1.4 s.
			OutputEnabler =1;
			CancelInvoke("DisableOutputEnabler");
			Invoke("DisableOutputEnabler",1.4f);
			response ="Host Timeout,Please \ncheck your internet \nconnection";
			Debug.Log("error " + www.error);
			
		}

	}
	
	/// <summary>
	/// Same POST shape as loginAPI, adding the nickname; the reply is handled under the action
	/// register.
	/// </summary>
	public void registerapi( )
	{
		string url = API_URL +"register";
		JSONClass json = new JSONClass ();
		json.Add("app_id",   app_id);
		json.Add("email",   registerEmail);
		json.Add("nickname",  nickname);
		json.Add("password",   registerPassword);
		byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
		Dictionary<string, string> header = new Dictionary<string, string>();
		header.Add("Content-Type", "application/json");
		WWW www = new WWW(url, data, header);           
		StartCoroutine(WaitForRequest(www,"register"));
	}

	/// <summary>
	/// Needs a stored session key, stripped of its quotes before sending; without one it only
	/// prints a message.
	/// </summary>
	public void retrieve (string key){
		if(PlayerPrefs.HasKey("sessionKey")){
			string url = API_URL +"retrieve";
			JSONClass json = new JSONClass ();
			string session;
			session = PlayerPrefs.GetString("sessionKey");
			session = session.Remove(0,1);
			session = session.Remove(session.Length-1,1);
			json.Add("session", session);
			json.Add("key",   key);
			byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("Content-Type", "application/json");
			WWW www = new WWW(url, data, header);           
			StartCoroutine(WaitForRequest(www,"retrieve"));
		}
		else{
			print("you must Login to IDNET to retrieve the score");
		}
	}
	/// <summary>
	/// Same request shape as retrieve, sent to the remove endpoint.
	/// </summary>
	public void remove (string key){
		if(PlayerPrefs.HasKey("sessionKey")){
			string url = API_URL +"remove";
			JSONClass json = new JSONClass ();
			string session;
			session = PlayerPrefs.GetString("sessionKey");
			session = session.Remove(0,1);
			session = session.Remove(session.Length-1,1);
			json.Add("session", session);
			json.Add("key",   key);
			byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("Content-Type", "application/json");
			WWW www = new WWW(url, data, header);           
			StartCoroutine(WaitForRequest(www,"remove"));
		}
		else{
			print("you must Login to IDNET to retrieve the score");
		}
	}


	
	/// <summary>
	/// keyvalue must hold the key at index 0 and the value at index 1; a shorter array throws.
	/// </summary>
	public void submit (string[] keyvalue){
		if(PlayerPrefs.HasKey("sessionKey")){
			string url = API_URL +"submit";
			JSONClass json = new JSONClass ();
			string session;
			session = PlayerPrefs.GetString("sessionKey");
			session = session.Remove(0,1);
			session = session.Remove(session.Length-1,1);
			json.Add("session", session);
			json.Add("key", keyvalue[0]);
			json.Add("value", keyvalue[1]);
			byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("Content-Type", "application/json");
			WWW www = new WWW(url, data, header);           
			StartCoroutine(WaitForRequest(www,"submit"));
		}
		else{
			print("you must Login to IDNET to submit the score");
		}
	}

	/// <summary>
	/// Uses its own base URL rather than API_URL, and wraps the score in a JSONData built from the
	/// int.
	/// </summary>
	public void postscore(int score){
		if(PlayerPrefs.HasKey("sessionKey")){
			string url = PostScore_API_URL +"score.json";
			JSONClass json = new JSONClass ();
			string session;
			session = PlayerPrefs.GetString("sessionKey");
			session = session.Remove(0,1);
			session = session.Remove(session.Length-1,1);
			json.Add("session", session);
			json.Add("score", new SimpleJSON.JSONData(score));
			byte[] data = System.Text.Encoding.UTF8.GetBytes (json.ToString ());
			Dictionary<string, string> header = new Dictionary<string, string>();
			header.Add("Content-Type", "application/json");
			WWW www = new WWW(url, data, header);           
			StartCoroutine(WaitForRequest(www,"postscore"));
		}
		else{
			print("you must Login to IDNET to submit the score");
		}
	}

	/// <summary>
	/// Sends a GET with the app id in the query string; the rows reach PlayerPrefs through the
	/// leaderboard branch of WaitForRequest.
	/// </summary>
	public void leaderboardapi (){
		string url =Leaderboard_API_URL +app_id ;
		JSONClass json = new JSONClass ();
		Dictionary<string, string> header = new Dictionary<string, string>();
		header.Add("Content-Type", "application/json");
		WWW www = new WWW(url);           
		StartCoroutine(WaitForRequest(www,"leaderboard"));
	}

		
    
}
