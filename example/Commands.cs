/*
 * Splits one typed line into space-separated words and picks a case on the first word. The case
 * turns the rest into simulated key, mouse or tilt input, trigger messages, a SendMessage call, a
 * GUI click, typed text or a printout of the scene. Each recognised command that parses ends with
 * one Engine.Frame of FrameTime. An unknown command, or a missing or unparsable value, prints a
 * message and skips that closing frame. Meet, Send and Show serve touch/leave, send and show, and
 * Number reads every float argument.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Carries out one typed command, then runs one frame of 1/30 s (wait runs as many as its
/// seconds take). A command that can't be carried out says why.
/// </summary>
public static class Commands
{
	public const float FrameTime = 1f / 30;

	public static void Run(string line)
	{
		// Only spaces separate words, and runs of spaces give no empty words, so a blank line does
		// nothing.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// rest is everything after the first space of the trimmed line; for "send Menu Play 1 2"
		// it is "Menu Play 1 2".
		string rest = words.Length > 1 ? line.Trim().Substring(line.Trim().IndexOf(' ') + 1) : "";
		try
		{
			switch (words[0])
			{
				case "wait":
					// The loop counts down from round(seconds / FrameTime) while above 1, and the
					// closing frame below adds the last one. For wait 1 that is 29 frames here
					// plus 1, which makes 30; wait 0 still runs the single closing frame.
					for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 1; i--) Engine.Frame(FrameTime);
					break;
				// The key is down for one frame and released before the closing frame, so the
				// command runs two frames in all.
				case "key": Input.PressKey(words[1]); Engine.Frame(FrameTime); Input.ReleaseKey(words[1]); break;
				// The key stays down across commands until a matching release.
				case "press": Input.PressKey(words[1]); break;
				case "release": Input.ReleaseKey(words[1]); break;
				case "swipe":
					// The mouse goes down at the first point, one frame runs, and it comes up at
					// the second point. If the later numbers are missing or bad, the press and
					// that frame have already happened when the error is reported.
					Input.PressMouse(Number(words[1]), Number(words[2]));
					Engine.Frame(FrameTime);
					Input.ReleaseMouse(Number(words[3]), Number(words[4]));
					break;
				// Only the y axis is set, and the value holds until the next tilt.
				case "tilt": Input.acceleration = new Vector3(0, Number(words[1]), 0); break;
				case "touch": Meet(words[1], true); break;
				case "leave": Meet(words[1], false); break;
				// The argument is the text after the method name within rest: for "send Menu Play
				// 1 2" it is "1 2". With only a name and a method, null is passed and Send calls
				// the method with no argument.
				case "send": Send(words[1], words[2], words.Length > 3 ? rest.Substring(rest.IndexOf(words[2]) + words[2].Length + 1) : null); break;
				case "click": GUI.click = rest; break;
				// The slot number must be an integer, and "type 2" on its own stores an empty
				// string.
				case "type": GUI.typed[int.Parse(words[1])] = words.Length > 2 ? rest.Substring(words[1].Length + 1) : ""; break;
				case "show": Show(words.Length > 1 ? rest : null); break;
				case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); break;
				default: Console.WriteLine("unknown command: " + words[0]); return;
			}
		}
		catch (IndexOutOfRangeException)
		{
			// A command with too few words lands here via words[n], before any closing frame.
			Console.WriteLine(words[0] + ": missing a value");
			return;
		}
		catch (FormatException)
		{
			Console.WriteLine(words[0] + ": not a number");
			return;
		}
		// Runs after the command so that Start, Update, OnGUI and any level load see its input
		// this frame.
		Engine.Frame(FrameTime);
		// A click still pending after OnGUI means no drawn button took it.
		if (GUI.click != null)
		{
			Console.WriteLine("click: no button " + GUI.click + " was drawn");
			GUI.click = null;
		}
	}

	/// <summary>
	/// Invariant culture keeps "0.5" readable whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>What the physics did: the player (with its child colliders) and the first active
	/// object with the tag and an enabled collider enter or leave each other's triggers.</summary>
	static void Meet(string tag, bool enter)
	{
		// An object with no Collider passes the test, because a null enabled is not false, and is
		// then sent a null collider.
		GameObject player = GameObject.FindWithTag("Player"), other = Engine.objects.FirstOrDefault(
			g => g.activeInHierarchy && g.tag == tag && g.GetComponent<Collider>()?.enabled != false);
		if (player == null || other == null)
		{
			Console.WriteLine("no active object tagged " + (player == null ? "Player" : tag));
			return;
		}
		Collider otherCollider = other.GetComponent<Collider>();
		// Entering sends OnTriggerEnter and then OnTriggerStay in the same call; leaving sends
		// only OnTriggerExit.
		foreach (string message in enter ? new[] { "OnTriggerEnter", "OnTriggerStay" } : new[] { "OnTriggerExit" })
		{
			player.SendMessage(message, otherCollider, SendMessageOptions.DontRequireReceiver);
			// i = -1 stands for the player's own transform, and then each direct child follows.
			// The other object gets one message per collider found; for the player built in Levels
			// that is three.
			for (int i = -1; i < player.transform.childCount; i++)
			{
				Collider mine = (i < 0 ? player.transform : player.transform.GetChild(i)).GetComponent<Collider>();
				if (mine != null) other.SendMessage(message, mine, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>What an NGUI button or the web page does: SendMessage to the object by name, with
	/// the argument made into the method's parameter type.</summary>
	static void Send(string name, string method, string arg)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object named " + name);
			return;
		}
		if (arg == null)
		{
			target.SendMessage(method);
			return;
		}
		// A string is assumed unless some MonoBehaviour has a one-parameter method of that name.
		// When several do, the last one scanned decides the type.
		Type type = typeof(string);
		foreach (MonoBehaviour c in target.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == method && m.GetParameters().Length == 1) type = m.GetParameters()[0].ParameterType;
		// An int parameter gets int.Parse, whose FormatException reaches Run as "not a number". A
		// string[] parameter gets the space-split words, and any other type still receives the raw
		// string.
		object value = type == typeof(int) ? int.Parse(arg)
			: type == typeof(string[]) ? arg.Split(' ', StringSplitOptions.RemoveEmptyEntries) : (object)arg;
		target.SendMessage(method, value);
	}

	static void Show(string name)
	{
		Console.WriteLine("level " + Application.loadedLevel + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (string control in GUI.drawn) Console.WriteLine("  gui " + control);
		foreach (GameObject active in Engine.objects.Where(g => g.activeInHierarchy))
		{
			foreach (UILabel label in active.GetComponents<UILabel>()) Console.WriteLine("  label " + label.name + ": " + label.text);
			foreach (GUIText text in active.GetComponents<GUIText>()) Console.WriteLine("  text " + text.name + ": " + text.text);
		}
		Console.WriteLine("  volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
		// Lists the sounds played since the last show, then clears them, so each show prints only
		// new ones.
		foreach (var sound in AudioSource.played)
			Console.WriteLine("  sound " + sound.Key + " at " + sound.Value.ToString(CultureInfo.InvariantCulture));
		AudioSource.played.Clear();
		if (name == null) return;
		// The fallback searches every scene object, so inactive objects can be shown too.
		GameObject go = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(g => g.name == name);
		if (go == null)
		{
			Console.WriteLine("no object named " + name);
			return;
		}
		Animation animation = go.GetComponent<Animation>();
		// The y rotation is rounded to whole degrees, and the playing clip is printed only for
		// objects with an Animation.
		Console.WriteLine("  " + name + ": position " + go.transform.position
			+ ", y rotation " + go.transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture)
			+ ", " + (go.activeInHierarchy ? "active" : "inactive")
			+ (animation != null ? ", playing " + (animation.playing ?? "nothing") : ""));
	}
}
