using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, at a level, and runs typed commands.</summary>
public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();

	protected static readonly int IdnetPort = FreePort();
	static readonly IdnetServer idnet = IdnetServer.Start(IdnetPort);

	/// <summary>The game's static state as it was at the start, put back before each test.</summary>
	static readonly Dictionary<FieldInfo, object> statics = new[] { typeof(Config), typeof(IDNET) }
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)).ToDictionary(f => f, f => f.GetValue(null));

	static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:" + IdnetPort);
		Engine.Reset();
		foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
		Engine.log = log.Add;
		Levels.Register();
	}

	protected void Start(int level, int seed = 1)
	{
		UnityEngine.Random.InitState(seed);
		Engine.LoadLevel(level);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	protected static string Id() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

	/// <summary>Registers a new user on the register panel; the login panel is open after.</summary>
	protected string NewUser()
	{
		string nick = "n" + Id();
		Run("send IDNET register", "type 0 " + nick + "@x.io", "type 1 " + nick, "type 2 pw", "click REGISTER", "wait 2");
		return nick;
	}

	protected string LogIn()
	{
		string nick = NewUser();
		Run("type 0 " + nick + "@x.io", "type 1 pw", "click LOGIN", "wait 2");
		return nick;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>The first scene object with that name, active or not.</summary>
	protected static GameObject Any(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }
	protected static string Playing(string name) { return Any(name).GetComponent<Animation>().playing; }
	protected static bool Played(string clip) { return AudioSource.played.Any(p => p.Key == clip); }
}
