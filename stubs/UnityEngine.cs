// Stand-in for the Unity engine: the members that src/ calls, and those that the host (the example program, the tests) uses to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public enum SystemLanguage { English }

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object Other) { return Other != null && !Other.destroyed; }

		/// <summary>
		/// Unity waits until the end of the frame to destroy an object and also calls OnDestroy;
		/// here the object and its components count as destroyed at once, and only OnDisable runs.
		/// </summary>
		public static void Destroy(Object Other)
		{
			Other.destroyed = true;
			GameObject Owner = Other as GameObject;
			if (Owner == null) return;
			foreach (Component Part in Owner.Components)
			{
				Part.destroyed = true;
				GameObject.Call(Part, "OnDisable");
			}
		}

		public static void DontDestroyOnLoad(Object Other) { }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool woken;

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine through at once: every wait (a WWW) is already done.
		public void StartCoroutine(IEnumerator Routine) { while (Routine.MoveNext()) { } }
	}

	public class GameObject : Object
	{
		internal List<Component> Components = new List<Component>();
		private bool active = true;

		public T AddComponent<T>() where T : Component, new()
		{
			T Part = new T();
			Part.gameObject = this;
			Components.Add(Part);
			if (active) Wake(Part);
			return Part;
		}

		// As in the engine, an inactive object's components wake when it is activated: the host sets their settings in between.
		public void SetActive(bool Value)
		{
			if (Value == active) return;
			active = Value;
			foreach (Component Part in Components.ToArray())
			{
				if (Value) Wake(Part);
				else Call(Part, "OnDisable");
			}
		}

		private void Wake(Component Part)
		{
			if (!Part.woken)
			{
				Part.woken = true;
				Call(Part, "Awake");
			}
			if (!destroyed) Call(Part, "OnEnable");
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component Part in Components) if (Part is T) return (T)Part;
			return null;
		}

		/// <summary>
		/// When no component has the method, Unity's SendMessage logs an error by default; here
		/// nothing happens.
		/// </summary>
		public void SendMessage(string MethodName)
		{
			foreach (Component Part in Components.ToArray()) Call(Part, MethodName);
		}

		internal static void Call(Component Part, string MethodName)
		{
			MethodInfo Method = Part.GetType().GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (Method != null) Method.Invoke(Part, null);
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public static class Debug
	{
		public static void Log(object Message, Object Context = null) { Console.WriteLine(Message); }
		public static void LogWarning(object Message, Object Context = null) { Console.WriteLine("Warning: " + Message); }
		public static void LogError(object Message, Object Context = null) { Console.WriteLine("Error: " + Message); }
	}

	// Keeps its keys in memory.
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> Values = new Dictionary<string, object>();

		public static bool HasKey(string Key) { return Values.ContainsKey(Key); }
		public static void SetString(string Key, string Value) { Values[Key] = Value; }
		public static string GetString(string Key, string Default) { return HasKey(Key) ? (string)Values[Key] : Default; }
		public static void SetInt(string Key, int Value) { Values[Key] = Value; }
		public static int GetInt(string Key, int Default) { return HasKey(Key) ? (int)Values[Key] : Default; }
		public static void Save() { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>
		/// Prints the URL and opens nothing, unlike Unity.
		/// </summary>
		public static void OpenURL(string URL) { Console.WriteLine("OpenURL: " + URL); }
	}

	// The device's id: made once a run.
	public static class SystemInfo
	{
		public static readonly string deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
	}

	// The host advances the time.
	public static class Time
	{
		/// <summary>
		/// Unity's Time.time is read-only and moves forward each frame; here it is a plain field
		/// that stays where the host set it.
		/// </summary>
		public static float time;
	}

	// There is no network here: only file:// URLs are read.
	public class WWW
	{
		public Texture2D texture;
		public string error;

		public WWW(string URL)
		{
			if (!URL.StartsWith("file://"))
			{
				Console.WriteLine("WWW: " + URL);
				error = "No network: " + URL + " is not fetched";
				return;
			}
			string FilePath = URL.Substring("file://".Length);
			try
			{
				File.ReadAllBytes(FilePath);
				texture = new Texture2D { name = Path.GetFileName(FilePath) };
			}
			catch (IOException Failure)
			{
				error = Failure.Message;
			}
		}

		public static string EscapeURL(string Text) { return WebUtility.UrlEncode(Text); }
	}
}
