// Stand-in for the Unity engine: values, settings, input, and GUI drawing printed as text, with only
// the members that the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () => $"({x}, {y}, {z})";
	}

	// Rotations are kept but not computed.
	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () => $"RGBA({r}, {g}, {b}, {a})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString () => $"({x}, {y}, {width}, {height})";
	}

	// Translation and scale; the GUI draws no rotation.
	public struct Matrix4x4
	{
		Vector3 move, scale;
		internal static readonly Matrix4x4 identity = TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (1, 1, 1));
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { move = pos, scale = s };
		internal Rect apply (Rect r) => new Rect (r.x * scale.x + move.x, r.y * scale.y + move.y, r.width * scale.x, r.height * scale.y);
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture (Rect position, Texture2D image) => draw ("DrawTexture", image?.name, position);

		public static void Label (Rect position, string text, GUIStyle style) => draw ("Label", text, position);

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			draw ("Button", text, position);
			// Returns true on any frame with the mouse released, wherever the click was, unlike
			// Unity, which needs the click on this button's rect.
			return Input.mouse_up;
		}

		static void draw (string kind, string what, Rect r) => Console.WriteLine ($"{kind} '{what}' at {matrix.apply (r)}");
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	// Position in pixels from the bottom-left of the screen.
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool mouse_up;
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		/// <summary>
		/// The button number is ignored, unlike Unity, which reports each mouse button separately.
		/// </summary>
		public static bool GetMouseButtonUp (int button) => mouse_up;
	}

	public static class Screen
	{
		/// <summary>
		/// Settable fields here, while Unity's Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width = 1280, height = 800;
		public static bool lockCursor;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();
		public static int Range (int min, int max) => rng.Next (min, max);
		// both ends included
		public static float Range (float min, float max) => min + (max - min) * (float) (rng.Next (int.MaxValue) / (double) (int.MaxValue - 1));
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight, fogColor;
		public static float fogDensity;
		public static bool fog;
	}
}
