// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine GUI/GUILayout): OnGUI calls are recorded; buttons and text fields answer the host's commands.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	public sealed class GUILayoutOption {}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		static List<string> drawing = new List<string>();
		static List<string> lastFrame = new List<string>();
		static string pendingButton;
		static int pendingSkip;
		static Dictionary<int, string> pendingFields = new Dictionary<int, string>();
		static int fieldIndex;
		/// <summary>GUILayout groups begun and not yet ended in this frame's OnGUI calls.</summary>
		internal static int groups;

		/// <summary>The host: the n-th button (from 1, in drawing order) with this caption returns true in the next OnGUI pass.</summary>
		public static void PressButton(string caption, int n)
		{
			pendingButton = caption;
			pendingSkip = n - 1;
		}

		/// <summary>The host: the n-th text field (from 0, in drawing order) gets this text in the next OnGUI pass.</summary>
		public static void TypeInField(int n, string text) { pendingFields[n] = text; }

		/// <summary>What the last frame drew, one line a control.</summary>
		public static IList<string> LastFrame { get { return lastFrame; } }

		internal static void BeginFrame()
		{
			drawing = new List<string>();
			fieldIndex = 0;
		}

		internal static void EndFrame()
		{
			lastFrame = drawing;
			if (groups != 0) Debug.LogError("GUI Error: Invalid GUILayout state. Verify that all layout Begin/End calls match");
			groups = 0;
			pendingButton = null;
			pendingFields.Clear();
		}

		internal static void Record(string kind, string text)
		{
			drawing.Add(kind + ": " + text);
		}

		internal static bool Button(string text)
		{
			Record("button", text);
			// The host's command lines are trimmed, so a caption such as "X " is pressed as "X".
			if (pendingButton == null || pendingButton != text.Trim() || pendingSkip-- > 0) return false;
			pendingButton = null;
			return true;
		}

		internal static string Field(string kind, string text)
		{
			int n = fieldIndex++;
			string typed;
			if (pendingFields.TryGetValue(n, out typed))
			{
				pendingFields.Remove(n);
				text = typed;
			}
			Record(kind + " " + n, text);
			return text;
		}

		public static bool Button(Rect position, string text) { return Button(text); }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { GUI.groups++; }
		public static void BeginArea(Rect screenRect, GUIStyle style) { GUI.groups++; }
		public static void EndArea() { GUI.groups--; }
		public static void BeginHorizontal(params GUILayoutOption[] options) { GUI.groups++; }
		public static void EndHorizontal() { GUI.groups--; }
		public static void BeginVertical(params GUILayoutOption[] options) { GUI.groups++; }
		public static void EndVertical() { GUI.groups--; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { GUI.groups++; return scrollPosition; }
		public static void EndScrollView() { GUI.groups--; }
		public static void FlexibleSpace() {}
		public static void Space(float pixels) {}
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("label", text); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Record("box", text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(text); }
		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.Field("field", text); }
		public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.Field("field", text); }
		public static string PasswordField(string password, char maskChar, int maxLength, params GUILayoutOption[] options) { return GUI.Field("password", password); }
	}
}
