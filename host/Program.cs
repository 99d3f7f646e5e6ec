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

		public Session(string scene, TextWriter output)
		{
			this.output = output;
			EngineLoop.SceneLoader = Scenes.Build;
			EngineLoop.PrefabLoader = Scenes.Prefab;
			EngineLoop.LoadScene(scene);
			RunUntilIdle();
		}

		/// <summary>Runs frames until no web request is pending and the scene has settled (bounded).</summary>
		public void RunUntilIdle()
		{
			Stopwatch clock = Stopwatch.StartNew();
			for (int i = 0; i < 2000 && !EngineLoop.QuitRequested; i++)
			{
				EngineLoop.Frame();
				if (i >= 5 && !EngineLoop.Busy) break;
				if (EngineLoop.Busy) System.Threading.Thread.Sleep(1);
				if (clock.Elapsed.TotalSeconds > 15) break;
			}
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n && !EngineLoop.QuitRequested; i++) EngineLoop.Frame();
		}

		static GameObject Need(string path)
		{
			GameObject go = GameObject.Find(path);
			if (go == null) throw new ArgumentException("no active object at " + path);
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
			if (words[0] == "type" || words[0] == "slide") args = SplitPath(rest);
			try
			{
				switch (words[0])
				{
					case "click":
						Need(rest).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
						break;
					case "type":
						Need(args[0]).GetComponent<UIInput>().text = args.Length > 1 ? args[1] : "";
						break;
					case "slide":
						Need(args[0]).GetComponent<UISlider>().sliderValue = float.Parse(args[1], CultureInfo.InvariantCulture);
						break;
					case "gui":
						GUI.PressButton(rest);
						break;
					case "field":
						GUI.TypeInField(int.Parse(args[0]), args.Length > 1 ? args[1] : "");
						break;
					case "tap":
						Input.Click(Camera.main.WorldToScreenPoint(Need(rest).transform.position));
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

		/// <summary>A path that may hold spaces, and the text after it: the longest prefix that names an active object.</summary>
		static string[] SplitPath(string rest)
		{
			for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
				if ((i == rest.Length || rest[i] == ' ') && GameObject.Find(rest.Substring(0, i)) != null)
					return new string[] { rest.Substring(0, i), i < rest.Length ? rest.Substring(i + 1) : "" };
			return rest.Split(new char[] { ' ' }, 2);
		}

		static string PathOf(Transform t)
		{
			return t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;
		}

		/// <summary>Each active object's path with its label, input, sprite or slider value, then the IMGUI text of the last frame.</summary>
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
				UISlider slider = go.GetComponent<UISlider>();
				if (slider != null) values.Add("slider " + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
				output.WriteLine(PathOf(go.transform) + (values.Count > 0 ? "  " + string.Join("  ", values) : ""));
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
