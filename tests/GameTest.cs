using System;
using System.Collections.Generic;
using System.Net;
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
		typeof(Config).TypeInitializer.Invoke(null, null);
		typeof(IDNET).TypeInitializer.Invoke(null, null);
		IDNET._instanceFound = false;
		IDNET._instance = null;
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

	protected static GameObject Find(string name) { return GameObject.Find(name); }
}
