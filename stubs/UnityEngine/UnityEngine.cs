// Stand-in for the game engine (the UnityEngine namespace), which is a host program and is not
// rebuilt here. It holds only the members the scripts and the start call: a console player loop
// that builds scenes, calls the scripts' Awake/Start/Update/OnGUI, prints what OnGUI draws as text
// and turns typed lines into button clicks and the Escape key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, keep;

		public static void Destroy(Object obj)
		{
			if (obj is null) return;
			obj.destroyed = true;
			if (obj is GameObject go) go.components.ForEach(c => c.destroyed = true);
		}

		public static void DontDestroyOnLoad(Object target) => target.keep = true;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Application.Resume(this, routine);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag;

		public GameObject() => all.Add(this);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public static GameObject FindWithTag(string tag) => all.Find(g => !g.destroyed && g.tag == tag);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class GUISkin : Object { }

	public record struct Vector2(float x, float y);

	public record struct Rect(float x, float y, float width, float height);

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(string name) => name == "escape" && Application.escape;
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString().ToLower());
	}

	public static class Screen
	{
		public const int width = 720, height = 1280;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
	}

	public static class Random
	{
		public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> keys = new Dictionary<string, object>();

		public static void SetString(string key, string value) => keys[key] = value;
		public static void SetFloat(string key, float value) => keys[key] = value;
		public static void SetInt(string key, int value) => keys[key] = value;
		public static string GetString(string key) => keys.TryGetValue(key, out var v) ? (string)v : "";
		public static float GetFloat(string key) => keys.TryGetValue(key, out var v) ? (float)v : 0;
		public static int GetInt(string key) => keys.TryGetValue(key, out var v) ? (int)v : 0;
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
	}

	/// <summary>
	/// Draws as text: a Label or Box prints its text, a texture its name in angle brackets, and a
	/// Button a numbered line. A button is known by its place and caption, so a typed number clicks
	/// the very button it named on the screen just printed.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		internal static StringBuilder text = new StringBuilder();
		internal static List<string> buttons = new List<string>();

		static string Show(object content) => content is Texture t ? "<" + t.name + ">" : content.ToString();

		public static void Label(Rect position, object content) => text.AppendLine(Show(content));

		public static void Box(Rect position, object content) => Label(position, content);

		public static bool Button(Rect position, object content)
		{
			buttons.Add(position + Show(content));
			text.AppendLine("[" + buttons.Count + "] " + Show(content));
			return Application.clicked == buttons[^1];
		}
	}

	/// <summary>
	/// The player loop. A frame starts what has not started, runs Update, then due coroutines, then
	/// OnGUI; a scene load asked for in a frame takes effect at its end.
	/// </summary>
	public static class Application
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static bool quit;
		internal static bool escape;
		internal static string clicked;
		static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "clicker");
		static Action pending;
		static List<string> shown = new List<string>();
		static string screen;
		static List<(MonoBehaviour owner, IEnumerator routine, DateTime due)> routines = new List<(MonoBehaviour, IEnumerator, DateTime)>();

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(path); return path; }
			set { path = value; }
		}

		public static void LoadLevel(string name) => pending = scenes.First(s => s.name == name).build;
		public static void LoadLevel(int index) => pending = scenes[index].build;
		public static void Quit() => quit = true;

		/// <summary>Starts afresh from the named scene and returns its first screen.</summary>
		public static string Open(string scene)
		{
			GameObject.all.ForEach(Object.Destroy);
			routines.Clear();
			PlayerPrefs.keys.Clear();
			quit = false;
			LoadLevel(scene);
			return Step("");
		}

		/// <summary>
		/// Takes one typed line (a button's number, esc, or nothing), runs frames until no scene load
		/// is pending and returns the screen as text.
		/// </summary>
		public static string Step(string line)
		{
			escape = line.Trim() == "esc";
			clicked = int.TryParse(line, out int n) && n > 0 && n <= shown.Count ? shown[n - 1] : null;
			Frame();
			escape = false;
			clicked = null;
			while (Frame()) { }
			return screen;
		}

		public static void Run(string scene)
		{
			Console.WriteLine(Open(scene));
			string line;
			while (!quit && (line = Console.ReadLine()) != null)
				Console.WriteLine(Step(line));
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, DateTime.UtcNow.AddSeconds((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static bool Frame()
		{
			var live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			live.ForEach(b => Call(b, "Update"));
			foreach (var r in routines.Where(r => r.due <= DateTime.UtcNow).ToList())
			{
				routines.Remove(r);
				if (!r.owner.destroyed) Resume(r.owner, r.routine);
			}
			GUI.text.Clear();
			GUI.buttons = new List<string>();
			live.ForEach(b => Call(b, "OnGUI"));
			screen = GUI.text.ToString();
			shown = GUI.buttons;
			if (pending == null) return false;
			var build = pending;
			pending = null;
			GameObject.all.Where(g => !g.keep).ToList().ForEach(Object.Destroy);
			GameObject.all.RemoveAll(g => g.destroyed);
			int built = GameObject.all.Count;
			build();
			GameObject.all.Skip(built).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "Awake"));
			return true;
		}

		static void Call(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null && !b.destroyed) ((Action)m.CreateDelegate(typeof(Action), b))();
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	/// <summary>Stand-in for the engine's ad service: every ad counts as watched to the end.</summary>
	public static class Advertisement
	{
		public static bool isSupported = true, allowPrecache;
		public static string gameId;

		public static void Initialize(string appId, bool testMode) => gameId = appId;

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("An ad was shown.");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
