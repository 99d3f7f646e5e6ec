// The start's scene setups: each scene name the game loads has a setup method here that builds the objects, components and inspector values that the scripts look up.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>Builds the scene of that name with the setup method of the same name.</summary>
		public static void Build(string scene)
		{
			MethodInfo setup = typeof(Scenes).GetMethod(scene.Replace(" ", ""), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
			if (setup == null)
			{
				Debug.Log("No scene setup named " + scene);
				return;
			}
			setup.Invoke(null, null);
		}

		/// <summary>The prefab asset of a Resources path, made once by the setup named after it.</summary>
		public static GameObject Prefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab)) return prefab;
			return null;
		}

		/// <summary>Registers a prefab asset under its Resources path.</summary>
		static GameObject Asset(string path, string name)
		{
			GameObject prefab;
			if (!prefabs.TryGetValue(path, out prefab))
			{
				prefab = EngineLoop.NewAsset(name);
				prefabs[path] = prefab;
			}
			return prefab;
		}

		/// <summary>The object at PATH (from the root, '/' between names), made with its parents where missing.</summary>
		static GameObject Obj(string path)
		{
			return Child(null, path);
		}

		/// <summary>The object at PATH below PARENT, made with its parents where missing.</summary>
		static GameObject Child(GameObject parent, string path)
		{
			Transform t = parent == null ? null : parent.transform;
			foreach (string part in path.Trim('/').Split('/'))
			{
				Transform next = t == null ? Root(part) : t.Find(part);
				if (next == null)
				{
					GameObject go = parent != null && EngineLoop.IsAsset(parent) ? EngineLoop.NewAsset(part) : new GameObject(part);
					next = go.transform;
					if (t != null) next.parent = t;
				}
				t = next;
			}
			return t.gameObject;
		}

		static Transform Root(string name)
		{
			foreach (GameObject go in EngineLoop.Objects())
				if (go.transform.parent == null && go.name == name) return go.transform;
			return null;
		}

		/// <summary>Adds a component and sets its inspector values.</summary>
		static T Add<T>(GameObject go, Action<T> init = null) where T : Component
		{
			T c = go.AddComponent<T>();
			if (init != null) init(c);
			return c;
		}

		/// <summary>An NGUI label at PATH.</summary>
		static UILabel Label(string path, string text)
		{
			return Add<UILabel>(Obj(path), l => l.text = text);
		}

		/// <summary>An NGUI input at PATH.</summary>
		static UIInput Input(string path)
		{
			return Add<UIInput>(Obj(path));
		}

		/// <summary>A main camera at PATH.</summary>
		static Camera MainCamera(string path)
		{
			GameObject go = Obj(path);
			go.tag = "MainCamera";
			return Add<Camera>(go);
		}
	}
}
