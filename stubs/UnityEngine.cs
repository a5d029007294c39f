// Stand-in for the Unity engine: only the members this project calls, and the input that drives a frame.
// Nothing is rendered; a button prints where it stands and answers this frame's click.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class Texture { }

	public class GameObject
	{
		public string name;
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;

		// Unity calls Awake, Update and OnGUI by name, private as they are.
		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin
	{
		public GUIStyle GetStyle(string name) { return new GUIStyle { name = name }; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public enum ScaleMode { ScaleToFit }

	public enum KeyCode { None, Pause }

	static public class Screen
	{
		static public int width = 1280, height = 720;
		static public bool lockCursor;
	}

	static public class Input
	{
		// Set by whoever drives a frame, for that frame.
		static public bool bClick;
		static public int iClickX, iClickY;
		static public KeyCode keyDown;

		static public bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	static public class Application
	{
		static public bool isEditor;

		// A web page receives each argument as text.
		static public void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("page: " + functionName + "(" + string.Join(",", args) + ")");
		}
	}

	static public class GUI
	{
		static public GUISkin skin;
		static public int depth;
		static public bool enabled = true;
		static private Rect rectGroup;

		static public void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }

		static public void BeginGroup(Rect position) { rectGroup = position; }

		static public void EndGroup() { rectGroup = new Rect(); }

		static public bool Button(Rect position, string text, GUIStyle style)
		{
			float x = rectGroup.x + position.x, y = rectGroup.y + position.y;
			Console.WriteLine($"button {style.name} \"{text}\" at {x},{y} {position.width}x{position.height}");
			return enabled && Input.bClick && Input.iClickX >= x && Input.iClickX < x + position.width
				&& Input.iClickY >= y && Input.iClickY < y + position.height;
		}
	}
}
