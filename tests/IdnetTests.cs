/*
 * Drives the IDNET account features through the base class's Start and Run. Each test loads level
 * 2, sends messages, types into fields and clicks buttons, then checks three things: what was
 * stored in PlayerPrefs, what reached the captured log, and what GUI.drawn recorded as drawn.
 * NewUser and LogIn make a fresh account with a random nickname on the local server, so tests that
 * share that server never ask for the same account. Stored session fields keep their JSON quotes,
 * while the drawn text fields show them bare.
 */
using System;
using System.Linq;
using BestHTTP.Authentication;
using UnityEngine;
using Xunit;

public class IdnetTests : GameTest
{
	/// <summary>The score drawn beside the leaderboard row with that nickname.</summary>
	static string ScoreOf(string nick)
	{
		// The nickname row is the first drawn entry that starts with "Label: (" and holds the
		// nick. The score is read from the very next drawn entry, so this relies on the board
		// drawing each name label immediately before its score label. A row at index 4 returns
		// drawn[5].
		int row = GUI.drawn.FindIndex(d => d.StartsWith("Label: (") && d.Contains(nick));
		Assert.True(row >= 0, nick + " is not on the board");
		return GUI.drawn[row + 1];
	}

	[Fact]
	public void StartBuildsOneKeptIdnetAndHandsThePageScript()
	{
		Start(2);
		Run("wait 0.1");
		// Single fails on zero matches and on more than one, so this proves Start built exactly
		// one IDNET object.
		GameObject idnet = Engine.objects.Single(g => g.name == "IDNET");
		Assert.Contains(log, l => l.StartsWith("[ExternalEval]") && l.Contains("idnet_autologin") && l.Contains("app_id=YOUR_APP_ID"));
		// RestartGame reloads level 2. Assert.Same then checks that the IDNET object from before
		// the reload is still the only one, not a new copy.
		Run("send UiManager RestartGame", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(idnet, Engine.objects.Single(g => g.name == "IDNET"));
	}

	[Fact]
	public void AutologinStoresTheSessionAndFillsTheEmail()
	{
		Start(2);
		Run("send IDNET autologin {\"sessionKey\":\"k1\",\"user\":{\"email\":\"ann@x.io\",\"nickname\":\"ann\",\"pid\":\"7\"}}", "send IDNET login");
		// The session fields are stored as the raw JSON values, quotes included: "k1" becomes
		// "\"k1\"".
		Assert.Equal("\"k1\"", PlayerPrefs.GetString("sessionKey"));
		Assert.Equal("\"ann@x.io\"", PlayerPrefs.GetString("email"));
		Assert.Equal("\"ann\"", PlayerPrefs.GetString("nickname"));
		Assert.Equal("\"7\"", PlayerPrefs.GetString("pid"));
		Assert.Contains("TextField 0: ann@x.io", GUI.drawn);
	}

	[Fact]
	public void LoginPanelLogsInClosesAndOpensItsPages()
	{
		Start(2);
		GameObject screen = Find("OnlineSaveScreen");
		// onLocalSaved hides the save screen. The test turns it back on so that the later login
		// can be seen hiding it again.
		Run("send IDNETSample onLocalSaved");
		Assert.False(screen.activeSelf);
		screen.SetActive(true);
		string nick = NewUser();
		// Closing the panel clears GUI.drawn after one short wait.
		Run("click close", "wait 0.1");
		Assert.Empty(GUI.drawn);
		Run("send IDNETSample onOnlineSaved", "click Forgot Password?", "click logo");
		Assert.True(Any("Harang").activeSelf);
		Assert.Contains("Box: Login", GUI.drawn);
		Assert.Contains("[OpenURL] https://www.id.net/accounts/password/new", log);
		Assert.Contains("[OpenURL] https://www.id.net", log);
		// The 0.2 s wait gives the local server time to answer before the success label is
		// checked.
		Run("type 0 " + nick + "@x.io", "type 1 pw", "click LOGIN", "wait 0.2");
		Assert.Contains("Label: Login Sucessfull", GUI.drawn);
		Assert.Equal("\"" + nick + "@x.io\"", PlayerPrefs.GetString("email"));
		Assert.NotEqual("", PlayerPrefs.GetString("sessionKey"));
		Assert.True(IDNETSampleOld.instance.isOnline);
		Assert.False(screen.activeSelf);
		// Two more seconds are enough for the panel to close by itself after a successful login.
		Run("wait 2");
		Assert.DoesNotContain("Box: Login", GUI.drawn);
	}

	[Fact]
	public void RegisterPanelRegistersThenGoesBackToLogin()
	{
		Start(2);
		string nick = "n" + Id();
		Run("send IDNETSample onOnlineSaved", "click Create an Account", "wait 0.1");
		Assert.Contains("Box: Register Your Account", GUI.drawn);
		Run("type 0 " + nick + "@x.io", "type 1 " + nick, "type 2 pw", "click REGISTER", "wait 0.2");
		Assert.Contains("Label: Registeration Sucessfull", GUI.drawn);
		// After about 1.4 s more, the register panel hands back to the login box.
		Run("wait 1.4");
		Assert.Contains("Box: Login", GUI.drawn);
		Run("click Create an Account", "click close", "wait 0.1");
		Assert.False(Any("Harang").activeSelf);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void LeaderboardDrawsAtMostTenStoredRows()
	{
		Start(2);
		string nick = null;
		// The loop runs eleven times (i from 0 to 10), each time with a new account. The last one
		// posts int.MaxValue / 2 + 10 = 1073741833.
		for (int i = 0; i <= 10; i++)
		{
			nick = LogIn();
			Run("send IDNET postscore " + (int.MaxValue / 2 + i));
		}
		Run("send IDNETSample showLeaderboard", "wait 0.2");
		Assert.Contains("Box: Leaderboard", GUI.drawn);
		// More than ten entries are stored, yet exactly ten rows are drawn, so the drawn board is
		// capped at ten.
		Assert.True(PlayerPrefs.GetInt("leaderboard_count") > 10);
		Assert.Equal(10, GUI.drawn.Count(d => d.StartsWith("Label: (")));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Label: (10) "));
		Assert.Equal("Label: " + (int.MaxValue / 2 + 10), ScoreOf(nick));
	}

	[Fact]
	public void SavedKeysAreSubmittedRetrievedAndRemoved()
	{
		Start(2);
		LogIn();
		// A retrieved value is written to PlayerPrefs under "value", which is what the next line
		// reads.
		Run("send IDNET submit k1 v1", "send IDNET retrieve k1", "wait 0.2");
		Assert.Contains(" Submit Success", log);
		Assert.Equal("v1", PlayerPrefs.GetString("value"));
		// Once the key is removed, retrieving it logs the server's "Key not found" error.
		Run("send IDNET remove k1", "send IDNET retrieve k1", "wait 0.2");
		Assert.Contains("WWW Response Error \"Key not found\"", log);
		// The IDNETSample score calls go through the same store as the raw submit and retrieve
		// messages.
		Run("send IDNETSample submitScore 77", "send IDNETSample getScore", "wait 0.2");
		Assert.Equal("77", PlayerPrefs.GetString("value"));
	}

	[Fact]
	public void PostedScoreShowsOnTheLeaderboard()
	{
		Start(2);
		string nick = LogIn();
		int score = int.MaxValue / 2 + 100;
		Run("send IDNETSample postScoreToLeaderBoard " + score, "wait 0.2", "send IDNET leaderboard", "wait 0.2");
		Assert.Contains("Score post successfull", log);
		Assert.Equal("Label: " + score, ScoreOf(nick));
	}

	[Fact]
	public void CredentialsOfTwoArgumentsAreUnknownTypeAndApiExceptionCarriesMessageAndInner()
	{
		// The two-argument constructor leaves the type as Unknown.
		var credentials = new Credentials("ann", "pw");
		Assert.Equal(AuthenticationTypes.Unknown, credentials.Type);
		Assert.Equal("ann", credentials.UserName);
		Assert.Equal("pw", credentials.Password);
		var inner = new InvalidOperationException();
		var e = new ApiException("bad", inner);
		Assert.Equal("bad", e.Message);
		Assert.Same(inner, e.InnerException);
	}

	[Fact]
	public void WrongPasswordShowsTheErrorAndTryAgain()
	{
		Start(2);
		string nick = NewUser();
		Run("type 0 " + nick + "@x.io", "type 1 bad", "click LOGIN", "wait 0.2");
		// The drawn label carries the server's message and ends with the try-again text.
		Assert.Contains(GUI.drawn, d => d.Contains("Invalid email or password") && d.EndsWith(",Please\n try again"));
		Assert.False(PlayerPrefs.HasKey("sessionKey"));
		Assert.False(IDNETSampleOld.instance.isOnline);
	}

	[Fact]
	public void TakenEmailFailsRegistration()
	{
		Start(2);
		string nick = NewUser();
		// The email reuses an account made by NewUser, while the nickname differs, so the clash
		// comes from the email alone.
		Run("send IDNET register", "type 0 " + nick + "@x.io", "type 1 x", "type 2 pw", "click REGISTER", "wait 0.2");
		Assert.Contains(GUI.drawn, d => d.StartsWith("Label: Registeration Failed,") && d.Contains("has already been taken"));
	}

	[Fact]
	public void WithoutSessionNothingIsSentAndLoginIsAsked()
	{
		Start(2);
		// Seven sends are made with no session at all. The log must then hold exactly two submit
		// warnings and two retrieve warnings, and no WWW or posting line.
		Run("send IDNET submit k v", "send IDNET retrieve k", "send IDNET remove k", "send IDNET postscore 5");
		Run("send IDNETSample submitScore 5", "send IDNETSample getScore", "send IDNETSample postScoreToLeaderBoard 5");
		Run("send IDNETSample showLeaderboard", "wait 0.2");
		Assert.Equal(2, log.Count(l => l == "you must Login to IDNET to submit the score"));
		Assert.Equal(2, log.Count(l => l == "you must Login to IDNET to retrieve the score"));
		Assert.DoesNotContain(log, l => l.StartsWith("WWW") || l.StartsWith("posting"));
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void NoServiceShowsHostTimeout()
	{
		// This overrides the host set by the base constructor, so requests go to port 1 instead of
		// the test server.
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:1");
		Start(2);
		Run("send IDNET login", "type 0 a@x.io", "type 1 pw", "click LOGIN", "wait 0.2");
		Assert.Contains("Label: Host Timeout,Please \ncheck your internet \nconnection", GUI.drawn);
	}

	[Fact]
	public void AutologinErrorChangesNothing()
	{
		Start(2);
		// The payload holds an error field next to a full session, and the whole payload is
		// ignored: nothing is stored and the email field stays empty.
		Run("send IDNET autologin {\"error\":\"none\",\"sessionKey\":\"z\",\"user\":{\"email\":\"z@x.io\",\"nickname\":\"z\",\"pid\":\"1\"}}");
		Run("send IDNET login");
		Assert.False(PlayerPrefs.HasKey("sessionKey"));
		Assert.Contains("TextField 0: ", GUI.drawn);
	}

	[Fact]
	public void SavedSessionAtStartRestoresTheEmail()
	{
		// These keys are written after the base constructor's reset, so they are present when
		// Start runs.
		PlayerPrefs.SetString("sessionKey", "\"k\"");
		PlayerPrefs.SetString("email", "\"ann@x.io\"");
		Start(2);
		Run("send IDNET login");
		Assert.Contains("TextField 0: ann@x.io", GUI.drawn);
		// Because a session is already saved, Start never asks the page for the autologin script.
		Assert.DoesNotContain(log, l => l.StartsWith("[ExternalEval]"));
	}
}
