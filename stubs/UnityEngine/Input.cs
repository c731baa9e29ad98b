// Stand-in for Unity's Input: keys, the mouse and the tilt sensor, set by the host between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		static string Name(KeyCode key)
		{
			return key == KeyCode.UpArrow ? "up" : key == KeyCode.DownArrow ? "down" : key == KeyCode.LeftArrow ? "left" : "right";
		}

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(Name(key)); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>For the host: a key goes down, or up, for the next frame.</summary>
		public static void PressKey(string name) { down.Add(name); }
		public static void ReleaseKey(string name) { up.Add(name); }
		public static void PressMouse(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseDown = true; }
		public static void ReleaseMouse(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseUp = true; }

		internal static void NextFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
		internal static void Clear() { NextFrame(); acceleration = Vector3.zero; }
	}
}
