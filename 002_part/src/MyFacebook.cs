/*
 * Draws a Post button that opens the Facebook feed dialog in the browser with a fixed score of
 * 300. PostScore builds the dialog's query from the app fields, the link, image and name it is
 * given, and a fixed caption, description and message.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class MyFacebook : MonoBehaviour
{
	public string AppID;

	public string AppURL;

	public string AppName;

	public string Image;

	public MyFacebook()
	{
		AppID = "YOUR_FACEBOOK_APP_ID";
		AppURL = "http://app-host.example/";
		AppName = "RightMood";
		Image = "https://app-host.example/media/tomato-sarcastic-laughed.png";
	}

	public virtual void Start()
	{
	}

	public virtual void PostScore(int MyScore, string Link, string ImageURL, string PostName)
	{
		string Caption = "Propeller Dog";
		// With the button's call, this reads "My Longest distance is 300 meters in RightMood".
		string Description = RuntimeServices.op_Addition(RuntimeServices.op_Addition("My Longest distance is ", MyScore), " meters in " + AppName);
		string message = "This is Great";
		Application.OpenURL(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://m.facebook.com/dialog/feed?app_id=" + AppID, "&link="), Link), "&picture="), ImageURL), "&name="), PostName), "&caption="), Caption), "&description="), Description), "&message="), message), "&redirect_uri=" + AppURL), "&display=touch"));
	}

	public virtual void OnGUI()
	{
		// Checked on every OnGUI pass. The button is 80 by 20 pixels, placed 100 pixels from the
		// left and 40 from the top.
		if (GUI.Button(new Rect((float)100, (float)40, (float)80, (float)20), "Post"))
		{
			PostScore(300, AppURL, Image, "RightMood Score");
		}
	}

	public virtual void Main()
	{
	}
}
