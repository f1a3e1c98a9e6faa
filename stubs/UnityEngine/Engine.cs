// Stands in for the Unity engine: input, time, the screen, the GUI, the application and the log.
// What the engine would show, play, load or log is kept as lines of text that the host prints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Tab,
		Escape,
		Space
	}

	public static class Input
	{
		public static float s_horizontal;	// for the host: -1, 0 or 1 from the arrows held
		public static float s_vertical;
		public static List<KeyCode> s_keysDown = new List<KeyCode>();	// for the host: the keys that went down this frame

		public static float GetAxis(string axisName)
		{
			// Any name but Horizontal reads the vertical value here; Unity throws for an axis that
			// is not set up.
			return axisName == "Horizontal" ? s_horizontal : s_vertical;
		}
		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? s_click;	// for the host: the mouse click of this frame
		public static List<string> s_drawn = new List<string>();	// what this frame drew

		public static void Label(Rect position, string text)
		{
			s_drawn.Add("label " + text + " " + position);
		}
		public static bool Button(Rect position, string text)
		{
			s_drawn.Add("button " + text + " " + position);
			return s_click.HasValue && position.Contains(s_click.Value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static string s_levelToLoad;	// for the host
		public static bool s_quit;

		public static void LoadLevel(string name)
		{
			s_levelToLoad = name;
			Debug.s_output.Add("load " + name);
		}
		public static void Quit()
		{
			s_quit = true;
			Debug.s_output.Add("quit");
		}
	}

	public static class Debug
	{
		public static List<string> s_output = new List<string>();	// what was played, logged or loaded, for the host

		public static void Log(object message)
		{
			s_output.Add("log " + message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
