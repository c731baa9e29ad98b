// Stand-in for the Unity player loop: the frame driver the host and the tests call, with the
// simulated clock, invokes, coroutines, destruction at the end of the frame and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; public long resumeFrame; }

		/// <summary>Scene objects, the first created first.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>For the host: every scene object, active or not.</summary>
		public static IReadOnlyList<GameObject> objects { get { return scene; } }
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static long frame;
		internal static bool building;
		static int pendingLevel = -1;

		/// <summary>The host's level builders, by level number.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		/// <summary>Where Debug.Log, print and the stand-in's own lines go.</summary>
		public static Action<string> log = Console.WriteLine;

		/// <summary>Clears the scene, the clock, PlayerPrefs and what was recorded.</summary>
		public static void Reset()
		{
			scene.Clear(); toDestroy.Clear(); invokes.Clear(); routines.Clear();
			now = 0; frame = 0; pendingLevel = -1; building = false;
			Time.deltaTime = 0; Application.loadedLevel = -1;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			GUI.Clear();
			AudioSource.played.Clear();
			AudioListener.volume = 1;
			Social.reported.Clear();
		}

		/// <summary>Destroys every scene object not kept by DontDestroyOnLoad, builds level n, then
		/// wakes its objects.</summary>
		public static void LoadLevel(int n)
		{
			foreach (GameObject go in scene.ToArray())
				if (!go.transform.root.gameObject.kept && go.transform.parent == null) Kill(go);
			Application.loadedLevel = n;
			log("[level " + n + " loaded]");
			building = true;
			try { levels[n](); }
			finally { building = false; }
			foreach (GameObject go in scene.ToArray()) go.Wake();
		}

		internal static void RequestLevel(int n) { pendingLevel = n; }

		/// <summary>Runs one frame of the given length: Start, Update, invokes, coroutines, OnGUI,
		/// then destruction and level loading.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			now += seconds;
			Time.deltaTime = seconds;
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && Alive(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in Live())
				if (mb.started && Alive(mb)) Call(mb, "Update");
			RunInvokes();
			foreach (Routine r in routines.ToArray())
				if (r.resumeAt <= now + 1e-9 && r.resumeFrame <= frame && routines.Remove(r)) Step(r);
			GUI.Clear();
			foreach (MonoBehaviour mb in Live())
				if (mb.started && Alive(mb)) Call(mb, "OnGUI");
			Input.NextFrame();
			foreach (GameObject go in toDestroy.ToArray()) Kill(go);
			toDestroy.Clear();
			if (pendingLevel >= 0)
			{
				int n = pendingLevel;
				pendingLevel = -1;
				LoadLevel(n);
			}
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			go.MarkDestroyed();
			go.transform.SetParent(null);
			invokes.RemoveAll(i => i.target.gameObject.destroyed);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Alive(MonoBehaviour mb)
		{
			return mb.enabled && mb.awake && !mb.gameObject.destroyed && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
		}

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invokes)
					if (i.due <= now + 1e-9 && (next == null || i.due < next.due)) next = i;
				if (next == null) return;
				if (next.rate > 0) next.due += next.rate;
				else invokes.Remove(next);
				Call(next.target, next.method);
			}
		}

		/// <summary>Runs a coroutine to its next yield and files it to resume: after the seconds of a
		/// WaitForSeconds, else on the next frame.</summary>
		internal static void Step(Routine r)
		{
			if (r.owner.gameObject != null && (r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy)) return;
			try { if (!r.body.MoveNext()) return; }
			catch (Exception e) { LogException(e); return; }
			if (r.body.Current is WaitForSeconds w) { r.resumeAt = now + w.seconds; r.resumeFrame = 0; }
			else { r.resumeAt = 0; r.resumeFrame = frame + 1; }
			routines.Add(r);
		}

		/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
		static void LogException(Exception e) { log(e.GetType().Name + ": " + e.Message); }

		/// <summary>Calls a method by name, private ones too; one returning IEnumerator is started
		/// as a coroutine. False when the script has no such method.</summary>
		internal static bool Call(MonoBehaviour target, string name, object arg = null, bool withArg = false)
		{
			MethodInfo method = null;
			for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0)) { method = m; break; }
			if (method == null) return false;
			object result;
			try { result = method.Invoke(target, withArg ? new[] { arg } : null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return true; }
			catch (ArgumentException e) { LogException(e); return true; }
			if (result is IEnumerator routine) target.StartCoroutine(routine);
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsWebPlayer, OSXWebPlayer }

	public static class Application
	{
		public static int loadedLevel = -1;
		public static int targetFrameRate;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Loads level n at the end of this frame.</summary>
		public static void LoadLevel(int n) { Engine.RequestLevel(n); }
		public static void OpenURL(string url) { Engine.log("[OpenURL] " + url); }
		/// <summary>There is no browser page: the script is logged.</summary>
		public static void ExternalEval(string script) { Engine.log("[ExternalEval] " + script); }
	}

	/// <summary>Kept in memory, and in the file the setting UNITY_PLAYERPREFS names, if any: read at
	/// the first use, written on each change.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
		static readonly Dictionary<string, object> values = Read();

		static Dictionary<string, object> Read()
		{
			var read = new Dictionary<string, object>();
			if (file == null || !File.Exists(file)) return read;
			foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
				read[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
			return read;
		}

		static void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values)); }

		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Resources
	{
		/// <summary>What the host registered, by name.</summary>
		public static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		public static Object Load(string name) { return registered.TryGetValue(name, out Object o) ? o : null; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
