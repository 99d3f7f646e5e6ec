// Stand-in for the Unity engine's runtime services (UnityEngine): time, application, log, player prefs, resources, input, screen and physics, headless.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The fixed step that each frame advances.</summary>
		public const float Step = 0.02f;
		public static float time { get; private set; }
		public static float deltaTime { get { return Step; } }
		public static float realtimeSinceStartup { get { return time; } }

		internal static void Advance()
		{
			time += Step;
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return EngineLoop.LoadedLevel; } }

		public static void LoadLevel(string name)
		{
			EngineLoop.LoadLevel(name);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineLoop.Quit();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		public static void DrawLine(Vector3 start, Vector3 end) {}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) {}
		public static void DrawWireSphere(Vector3 center, float radius) {}
	}

	/// <summary>PlayerPrefs kept in a file (setting GAME_PREFS, default playerprefs.txt in the working folder), so what is saved survives a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>Forgets what was read, so that the file is read again (a restart).</summary>
		public static void Reload()
		{
			values = null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(GetString(key, null), out v) ? v : defaultValue; }
	}

	public class TextAsset : Object
	{
		string content;

		public TextAsset(string name, string text)
		{
			this.name = name;
			content = text;
		}

		public string text { get { return content; } }

		public override string ToString() { return content; }
	}

	/// <summary>Resources read from src/Resources (copied beside the binaries); art is a blank placeholder named after its path; prefabs come from the host.</summary>
	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		static string FindFile(string path)
		{
			foreach (string ext in new string[] { ".txt", ".xml", ".json", ".bytes" })
				if (File.Exists(Path.Combine(Root, path + ext))) return Path.Combine(Root, path + ext);
			return null;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file != null && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file));
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject prefab = EngineLoop.PrefabLoader == null ? null : EngineLoop.PrefabLoader(path);
				if (prefab != null) return prefab;
			}
			if (type == typeof(Object) || type == typeof(Material)) return new Material(path);
			if (type == typeof(Texture) || type == typeof(Texture2D)) { Texture2D t = new Texture2D(1, 1); t.name = path; return t; }
			return null;
		}

		public static Object[] LoadAll(string path)
		{
			List<Object> all = new List<Object>();
			string dir = Path.Combine(Root, path);
			if (Directory.Exists(dir))
			{
				List<string> files = new List<string>(Directory.GetFiles(dir));
				files.Sort(StringComparer.Ordinal);
				foreach (string f in files) all.Add(new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllText(f)));
			}
			return all.ToArray();
		}
	}

	public enum KeyCode
	{
		None, A, D, S, W, Escape, Return, Space,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The screen size of the setting GAME_SCREEN (WIDTHxHEIGHT, default 1024x768).</summary>
	public static class Screen
	{
		public static int width { get { return Size(0, 1024); } }
		public static int height { get { return Size(1, 768); } }

		static int Size(int part, int otherwise)
		{
			string[] size = (Environment.GetEnvironmentVariable("GAME_SCREEN") ?? "").Split('x');
			int v;
			return size.Length == 2 && int.TryParse(size[part], out v) && v > 0 ? v : otherwise;
		}
	}

	/// <summary>Input: mouse, keys, touches and axes come only from the host's commands.</summary>
	public static class Input
	{
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool mouseDown, mouseUp, mouseHeld;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		/// <summary>The host: a key goes down (and up) in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>The host: the mouse button 0 goes down in the next frame at this screen point, and up in the frame after.</summary>
		public static void Click(Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			mouseDown = true;
		}

		/// <summary>The host: touches for the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { touchList = new List<Touch>(touches); }

		static GameObject pressed;

		/// <summary>As on a touch screen, the first touch is also the mouse: the collider it begins on (through the first camera that sees one) gets OnMouseDown, then OnMouseDrag while it moves by the frame's "Mouse X" and "Mouse Y", and OnMouseUp once it ends.</summary>
		internal static void BeginFrame()
		{
			if (touchList.Count > 0 && touchList[0].phase == TouchPhase.Began)
			{
				pressed = null;
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					RaycastHit hit;
					if (pressed == null && ((Camera)o).enabled && Physics.Raycast(((Camera)o).ScreenPointToRay(touchList[0].position), out hit)) pressed = hit.collider.gameObject;
				}
				if (pressed != null) pressed.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			else if (touchList.Count > 0 && touchList[0].phase == TouchPhase.Moved)
			{
				axes["Mouse X"] = touchList[0].deltaPosition.x;
				axes["Mouse Y"] = touchList[0].deltaPosition.y;
				if (pressed != null) pressed.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			}
			else if (touchList.Count == 0 && pressed != null)
			{
				GameObject released = pressed;
				pressed = null;
				released.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			axes.Clear();
			touchList.Clear();
			if (mouseUp) mouseUp = false;
			if (mouseDown) { mouseDown = false; mouseHeld = true; }
			else if (mouseHeld) { mouseHeld = false; mouseUp = true; }
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Tests the ray against the bounds of active BoxColliders; the nearest hit wins.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				BoxCollider box = (BoxCollider)o;
				float d;
				if (!box.enabled || !box.Intersect(ray, out d) || d >= best) continue;
				best = d;
				hitInfo.collider = box;
				hitInfo.distance = d;
				hitInfo.point = ray.origin + ray.direction * d;
			}
			return hitInfo.collider != null;
		}
	}
}
