// Stand-in for Unity's immediate-mode GUI: each call of a pass is recorded for the host to print;
// the host clicks a button by its text or texture name and types into fields by draw order.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISettings
	{
		public Color cursorColor, selectionColor;
		public bool doubleClickSelectsWord;
		public float cursorFlashSpeed;
	}

	public class GUISkin : Object
	{
		public GUISettings settings = new GUISettings();
		public Font font;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		/// <summary>The controls drawn in the last pass, as "Kind: text".</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>The button the host clicks next; null once a button took it.</summary>
		public static string click;
		/// <summary>What the host typed, by field number in draw order; a field takes it once.</summary>
		public static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		static int fields;

		internal static void Clear() { drawn.Clear(); fields = 0; }

		static string Name(Texture t) { return t == null ? "" : t.name; }

		public static void Box(Rect position, string text) { drawn.Add("Box: " + text); }
		public static void Box(Rect position, Texture image, GUIStyle style) { drawn.Add("Box: " + Name(image)); }
		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("Label: " + text); }

		public static string TextField(Rect position, string text) { return Field("TextField", text); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Field("PasswordField", password); }

		static string Field(string kind, string text)
		{
			if (typed.Remove(fields, out string value)) text = value;
			drawn.Add(kind + " " + fields++ + ": " + text);
			return text;
		}

		public static bool Button(Rect position, string text) { return Press(text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(text); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(Name(image)); }

		static bool Press(string name)
		{
			drawn.Add("Button: " + name);
			if (click != name) return false;
			click = null;
			return true;
		}
	}
}
