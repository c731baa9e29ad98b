using System;
using UnityEngine;

/// <summary>
/// The game's start, in Unity's place: registers the level builders, loads level 0 and runs the
/// typed commands, one a line (see README.md).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Engine.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null) Commands.Run(line);
	}
}
