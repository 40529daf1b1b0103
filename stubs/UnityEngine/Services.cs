// Stand-in for Unity's services: time, input, screen, random, logging, resources, application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// the device's tilt, set by the host
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			// This is always false here, where Unity reports the key's press.
			return false;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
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
	}

	public static class Resources
	{
		// the art isn't here: a blank texture named by its path
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The result is a Texture whatever type is asked for, and never null, where Unity
			// returns null for a missing path.
			return new Texture { name = path };
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// A settable field, not reachable by default, where Unity's is a read-only property.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		/// <summary>
		/// This is always LinuxPlayer, so platform tests for Android or iPhone never match.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return Engine.level; } }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal double due;
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if(file != null)
				File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}

		// the host's: keeps the values in this file from now on
		public static void Open(string path)
		{
			file = path;
			if(File.Exists(path))
				foreach(string line in File.ReadAllLines(path))
					values[line.Split('=')[0]] = line.Substring(line.IndexOf('=') + 1);
		}

		// the host's: what is kept
		public static IEnumerable<string> Keys()
		{
			return values.Keys;
		}
	}
}
