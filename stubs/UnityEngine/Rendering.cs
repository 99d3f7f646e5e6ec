// Stand-in for the Unity engine's rendering, camera, collider and animation components (UnityEngine): nothing is drawn; state is kept and cameras project for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object {}

	public class Texture : Object {}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }

		public void Apply() {}
	}

	/// <summary>A blank placeholder material named after its path.</summary>
	public class Material : Object
	{
		public Shader shader;

		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		/// <summary>
		/// Here sharedMaterial and material are the same object, unlike Unity, where reading
		/// material gives the renderer its own copy.
		/// </summary>
		public Material sharedMaterial { get { return material; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		/// <summary>Ray against the collider's world bounds (slab test); d is the distance along the ray.</summary>
		internal bool Intersect(Ray ray, out float d)
		{
			d = 0f;
			if (!gameObject.activeInHierarchy) return false;
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = center + new Vector3(((i & 1) == 0 ? -0.5f : 0.5f) * size.x, ((i & 2) == 0 ? -0.5f : 0.5f) * size.y, ((i & 4) == 0 ? -0.5f : 0.5f) * size.z);
				Vector3 w = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int a = 0; a < 3; a++)
			{
				if (Math.Abs(dir[a]) < 1e-8f)
				{
					if (o[a] < lo[a] || o[a] > hi[a]) return false;
					continue;
				}
				float t1 = (lo[a] - o[a]) / dir[a], t2 = (hi[a] - o[a]) / dir[a];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0f) return false;
			d = Math.Max(near, 0f);
			return true;
		}
	}

	/// <summary>A camera that projects from its transform and field of view on the Screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).tag == "MainCamera") return (Camera)o;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (position.x / Screen.width * 2f - 1f) * TanHalf * Aspect;
			float y = (position.y / Screen.height * 2f - 1f) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float x = local.x / (local.z * TanHalf * Aspect);
			float y = local.y / (local.z * TanHalf);
			return new Vector3((x + 1f) / 2f, (y + 1f) / 2f, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public int layer;
		public float weight = 1f;
		public WrapMode wrapMode;
	}

	/// <summary>Records the clips that are played; nothing is drawn.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>Every clip played, in order.</summary>
		public List<string> played = new List<string>();

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				// An unknown clip gets a new state here, unlike Unity, which gives null.
				if (!states.TryGetValue(clip, out s))
				{
					s = new AnimationState();
					s.name = clip;
					states[clip] = s;
				}
				return s;
			}
		}

		/// <summary>The clip played last.</summary>
		public string current { get { return played.Count == 0 ? null : played[played.Count - 1]; } }

		public bool Play(string clip)
		{
			// Any name is recorded and true is returned, unlike Unity, which gives false for a
			// clip the Animation does not have.
			played.Add(clip);
			return true;
		}

		public bool Play()
		{
			return Play(current ?? name);
		}

		/// <summary>
		/// fadeLength is ignored and the clip starts at once, where Unity blends over it.
		/// </summary>
		public void CrossFade(string clip, float fadeLength) { Play(clip); }

		public AnimationState CrossFadeQueued(string clip, float fadeLength)
		{
			return CrossFadeQueued(clip, fadeLength, QueueMode.CompleteOthers);
		}

		public AnimationState CrossFadeQueued(string clip, float fadeLength, QueueMode queue)
		{
			// The clip plays at once and its shared state is returned, unlike Unity, which queues
			// the clip behind the others and returns a copied state.
			Play(clip);
			return this[clip];
		}
	}
}
