// The start: does the engine's part for the game's scripts (loads a scene through its setup, runs frames, delivers the commands typed on stdin).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
	public class Session
	{
		public const string DefaultScene = "Login";
		TextWriter output;
		GameObject hovered;

		public Session(string scene, TextWriter output)
		{
			this.output = output;
			EngineLoop.QuitRequested = false;
			UnityEngine.Random.Restart();
			EngineLoop.SceneLoader = Scenes.Build;
			EngineLoop.PrefabLoader = Scenes.Prefab;
			EngineLoop.LoadScene(scene);
			RunUntilIdle();
		}

		/// <summary>Runs frames until no web request is pending and the scene has settled (bounded).</summary>
		public void RunUntilIdle()
		{
			Stopwatch clock = Stopwatch.StartNew();
			int idle = 0;
			for (int i = 0; i < 2000 && !EngineLoop.QuitRequested; i++)
			{
				EngineLoop.Frame();
				// A few frames more once the last request is answered: its coroutine resumes on the next frame and Update acts on it after that.
				idle = EngineLoop.Busy ? 0 : idle + 1;
				if (i >= 5 && idle > 3) break;
				if (EngineLoop.Busy) System.Threading.Thread.Sleep(1);
				if (clock.Elapsed.TotalSeconds > 15) break;
			}
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n && !EngineLoop.QuitRequested; i++) EngineLoop.Frame();
		}

		/// <summary>A name or caption that ends in #N (N from 1) stands for the N-th of that name; the name and N.</summary>
		static string Nth(string name, out int n)
		{
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out n) && n > 0) return name.Substring(0, hash);
			n = 1;
			return name;
		}

		/// <summary>GameObject.Find, where a name NAME#N is the N-th active object of that name under the same parent (or among all, for the first name).</summary>
		static GameObject Find(string path)
		{
			if (path.IndexOf('#') < 0) return GameObject.Find(path);
			Transform at = null;
			string[] parts = path.TrimStart('/').Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				int n;
				string name = Nth(parts[i], out n);
				List<GameObject> under = new List<GameObject>();
				if (i == 0) under.AddRange(EngineLoop.Objects());
				else for (int c = 0; c < at.childCount; c++) under.Add(at.GetChild(c).gameObject);
				at = null;
				foreach (GameObject go in under)
					if (go != null && go.name == name && go.activeInHierarchy && (i > 0 || !path.StartsWith("/") || go.transform.parent == null) && --n == 0) { at = go.transform; break; }
				if (at == null) return null;
			}
			return at.gameObject;
		}

		static GameObject Need(string path)
		{
			GameObject go = Find(path);
			if (go == null) throw new ArgumentException("no active object at " + path);
			return go;
		}

		/// <summary>The object at PATH for a click or a tap, which (as in NGUI) does not reach an object whose collider is off.</summary>
		static GameObject Reach(string path)
		{
			GameObject go = Need(path);
			if (go.collider != null && !go.collider.enabled) throw new ArgumentException("the collider of " + path + " is off");
			return go;
		}

		/// <summary>Carries out one command line; false once the program is to end.</summary>
		public bool Execute(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return true;
			string[] words = line.Split(new char[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1] : "";
			string[] args = rest.Split(new char[] { ' ' }, 2);
			if (words[0] == "type" || words[0] == "slide" || words[0] == "set") args = SplitPath(rest);
			try
			{
				switch (words[0])
				{
					case "click":
						UICamera.selectedObject = Reach(rest);
						Need(rest).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
						break;
					case "hover":
						if (hovered != null) hovered.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
						hovered = rest.Length > 0 ? Need(rest) : null;
						if (hovered != null) hovered.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
						break;
					case "type":
						Need(args[0]).GetComponent<UIInput>().text = args.Length > 1 ? args[1] : "";
						break;
					case "slide":
						Need(args[0]).GetComponent<UISlider>().sliderValue = float.Parse(args[1], CultureInfo.InvariantCulture);
						break;
					case "set":
						// As the inspector does: set PATH CLASS.FIELD VALUE gives a public field of the object's component a value.
						string[] member = (args[1] + " ").Split(new char[] { ' ' }, 2);
						Component component = Need(args[0]).GetComponent(member[0].Substring(0, Math.Max(member[0].LastIndexOf('.'), 0)));
						System.Reflection.FieldInfo field = component == null ? null : component.GetType().GetField(member[0].Substring(member[0].LastIndexOf('.') + 1));
						object value = field == null ? null : Argument(field.FieldType, member[1].Trim());
						if (value == null) throw new ArgumentException("no public field " + member[0] + " at " + args[0] + " takes \"" + member[1].Trim() + "\"");
						field.SetValue(component, value);
						break;
					case "gui":
						int nth;
						string caption = Nth(rest, out nth);
						GUI.PressButton(caption, nth);
						break;
					case "field":
						GUI.TypeInField(int.Parse(args[0]), args.Length > 1 ? args[1] : "");
						break;
					case "tap":
						Input.Click(Camera.main.WorldToScreenPoint(Reach(rest).transform.position));
						break;
					case "drag":
						string[] drag = rest.Split(new char[] { ' ' }, 3);
						Vector2 delta = new Vector2(float.Parse(drag[0], CultureInfo.InvariantCulture), float.Parse(drag[1], CultureInfo.InvariantCulture));
						if (drag.Length > 2)
						{
							GameObject target = Need(drag[2]);
							target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
							target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
							target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							// No PATH: a touch from the screen centre, began in one frame and moved by DX DY in the next.
							Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
							Input.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
							Frames(1);
							Input.SetTouches(new Touch { position = new Vector2(from.x + delta.x, from.y + delta.y), deltaPosition = delta, phase = TouchPhase.Moved });
						}
						break;
					case "scroll":
						Need(args[1]).SendMessage("OnScroll", float.Parse(args[0], CultureInfo.InvariantCulture), SendMessageOptions.DontRequireReceiver);
						break;
					case "key":
						Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
						break;
					case "frames":
						Frames(int.Parse(rest));
						return !EngineLoop.QuitRequested;
					case "wait":
						Frames((int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / Time.Step));
						break;
					case "scene":
						Application.LoadLevel(rest);
						break;
					case "drop":
						PhotonNetwork.Disconnect();
						break;
					case "player":
						PhotonNetwork.OtherPlayerJoins(rest);
						break;
					case "rpc":
						int last = rest.LastIndexOf(' ');
						PhotonNetwork.RPCFromOther(Need(rest.Substring(0, last)).GetComponent<PhotonView>(), rest.Substring(last + 1));
						break;
					case "activate":
						Activate(rest);
						break;
					case "call":
						Call(args[0], args.Length > 1 ? args[1] : null);
						break;
					case "show":
						Show();
						return true;
					case "quit":
						return false;
					default:
						output.WriteLine("unknown command: " + words[0]);
						return true;
				}
			}
			catch (Exception e)
			{
				output.WriteLine("error: " + e.Message);
				return true;
			}
			RunUntilIdle();
			return !EngineLoop.QuitRequested;
		}

		/// <summary>Shows an inactive object at PATH (as ticking it active in the editor), for a panel that the game reaches only through the server.</summary>
		static void Activate(string path)
		{
			string[] parts = path.Trim('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in EngineLoop.Objects())
			{
				Transform t = go.transform.parent != null || go.name != parts[0] ? null : parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
				if (t != null) { t.gameObject.SetActive(true); return; }
			}
			throw new ArgumentException("no object at " + path);
		}

		/// <summary>
		/// Calls the game's public static method CLASS.METHOD, with TEXT as its one argument when given (for a public call that nothing in the game makes).
		/// Or a public method of the scene's script of that class, or one that takes other arguments: then the words of TEXT
		/// are its arguments (a number, an enum name, x,y,z for a Vector3 or a Quaternion's Euler angles, a,b for a string[],
		/// the path of an active object or a Resources path for an engine object, the path of an object with a NetworkView for
		/// its NetworkViewID; the last takes the rest of the line); the result and ref arguments are printed.
		/// </summary>
		void Call(string name, string text)
		{
			int dot = name.LastIndexOf('.');
			Type type = typeof(BetaLoginScreen).Assembly.GetType(name.Substring(0, Math.Max(dot, 0)), true);
			string[] words = text == null ? new string[0] : text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (System.Reflection.MethodInfo m in type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
			{
				if (m.Name != name.Substring(dot + 1)) continue;
				System.Reflection.ParameterInfo[] ps = m.GetParameters();
				object[] pass = ps.Length == 1 && ps[0].ParameterType == typeof(string) && text != null ? new object[] { text } : Arguments(ps, words);
				if (pass == null) continue;
				object target = m.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
				if (!m.IsStatic && target == null) throw new ArgumentException("no " + type.Name + " in the scene");
				object result = m.Invoke(target, pass);
				if (m.ReturnType != typeof(void)) output.WriteLine("result " + Describe(result));
				for (int i = 0; i < ps.Length; i++)
					if (ps[i].ParameterType.IsByRef) output.WriteLine(ps[i].Name + " " + Describe(pass[i]));
				return;
			}
			throw new ArgumentException("no public method " + name + " takes \"" + text + "\"");
		}

		static object[] Arguments(System.Reflection.ParameterInfo[] ps, string[] words)
		{
			object[] pass = new object[ps.Length];
			int w = 0;
			for (int i = 0; i < ps.Length; i++)
			{
				Type t = ps[i].ParameterType;
				if (t.IsByRef && !t.GetElementType().IsValueType) return null;
				if (t.IsByRef) pass[i] = Activator.CreateInstance(t.GetElementType());
				else if (t == typeof(object[]) && ps[i].IsDefined(typeof(ParamArrayAttribute), false))
				{
					object[] rest = new object[words.Length - w];
					for (int j = 0; j < rest.Length; j++) rest[j] = Argument(typeof(object), words[w++]);
					pass[i] = rest;
				}
				else if (w < words.Length && i == ps.Length - 1) { pass[i] = Argument(t, string.Join(" ", words, w, words.Length - w)); w = words.Length; }
				else if (w < words.Length) pass[i] = Argument(t, words[w++]);
				else if (ps[i].HasDefaultValue) pass[i] = ps[i].DefaultValue;
				else return null;
				if (pass[i] == null) return null;
			}
			return w == words.Length ? pass : null;
		}

		static object Argument(Type t, string word)
		{
			try
			{
				if (t == typeof(string)) return word;
				if (t == typeof(string[])) return word.Split(',');
				if (t.IsEnum) return Enum.Parse(t, word);
				if (t.IsPrimitive) return Convert.ChangeType(word, t, CultureInfo.InvariantCulture);
				if (t == typeof(Vector3) || t == typeof(Quaternion))
				{
					float[] v = Array.ConvertAll(word.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
					return t == typeof(Vector3) ? (object)new Vector3(v[0], v[1], v[2]) : Quaternion.Euler(new Vector3(v[0], v[1], v[2]));
				}
				GameObject go = GameObject.Find(word);
				NetworkView view = go == null ? null : go.GetComponent<NetworkView>();
				if (t == typeof(NetworkViewID) || t == typeof(object) && view != null) return view == null ? null : (object)view.viewID;
				if (t == typeof(object)) return word;
				if (go != null) return t.IsAssignableFrom(typeof(GameObject)) ? go : (object)go.GetComponent(t);
				UnityEngine.Object asset = Resources.Load(word);
				return t.IsInstanceOfType(asset) ? asset : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		static string Describe(object v)
		{
			if (v is HostData) return ((HostData)v).gameName + " " + ((HostData)v).gameType + " " + string.Join(",", ((HostData)v).ip) + ":" + ((HostData)v).port + " " + ((HostData)v).comment;
			if (!(v is Array)) return v == null ? "null" : v.ToString();
			List<string> parts = new List<string>();
			foreach (object e in (Array)v) parts.Add(Describe(e));
			return "[" + string.Join("; ", parts) + "]";
		}

		/// <summary>A path that may hold spaces, and the text after it: the longest prefix that names an active object.</summary>
		static string[] SplitPath(string rest)
		{
			for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
				if ((i == rest.Length || rest[i] == ' ') && Find(rest.Substring(0, i)) != null)
					return new string[] { rest.Substring(0, i), i < rest.Length ? rest.Substring(i + 1) : "" };
			return rest.Split(new char[] { ' ' }, 2);
		}

		/// <summary>Each active object's path with its label, input, sprite, slider value, position, rotation, material or GUI texture, then the IMGUI text of the last frame.</summary>
		public void Show()
		{
			output.WriteLine("scene " + Application.loadedLevelName);
			foreach (GameObject root in EngineLoop.Objects())
				if (root.transform.parent == null) ShowTree(root.transform);
			foreach (string gui in GUI.LastFrame) output.WriteLine("gui " + gui);
		}

		void ShowTree(Transform t)
		{
			GameObject go = t.gameObject;
			if (!go.activeInHierarchy) return;
			{
				List<string> values = new List<string>();
				UILabel label = go.GetComponent<UILabel>();
				if (label != null) values.Add("label \"" + label.text + "\"");
				UIInput input = go.GetComponent<UIInput>();
				if (input != null) values.Add("input \"" + input.text + "\"");
				UISprite sprite = go.GetComponent<UISprite>();
				if (sprite != null) values.Add("sprite " + sprite.spriteName);
				if (sprite != null && sprite.color.ToString() != Color.white.ToString()) values.Add("color " + sprite.color);
				if (go.GetComponent<BoxOverlayScript>() != null && go.GetComponent<BoxOverlayScript>().colour != "Blank") values.Add("overlay " + go.GetComponent<BoxOverlayScript>().colour);
				Animation anim = go.GetComponent<Animation>();
				if (anim != null && anim.current != null) values.Add("anim " + anim.current);
				UISlider slider = go.GetComponent<UISlider>();
				if (slider != null) values.Add("slider " + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
				if (go.transform.localPosition != Vector3.zero) values.Add("at " + go.transform.position);
				if (go.transform.localEulerAngles != Vector3.zero) values.Add("rotation " + go.transform.eulerAngles);
				Renderer renderer = go.GetComponent<Renderer>();
				if (renderer != null && renderer.material != null) values.Add("material " + renderer.material.name);
				GUITexture guiTexture = go.GetComponent<GUITexture>();
				if (guiTexture != null && guiTexture.texture != null) values.Add("texture " + guiTexture.texture.name);
				output.WriteLine("/" + Scenes.PathOf(go) + (values.Count > 0 ? "  " + string.Join("  ", values) : ""));
			}
			for (int i = 0; i < t.childCount; i++) ShowTree(t.GetChild(i));
		}
	}

	public static class Program
	{
		public static int Main(string[] argv)
		{
			string scene = Session.DefaultScene;
			for (int i = 0; i < argv.Length - 1; i++)
				if (argv[i] == "--scene") scene = argv[i + 1];
			Session session = new Session(scene, Console.Out);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + line);
				if (!session.Execute(line)) break;
			}
			return 0;
		}
	}
}
