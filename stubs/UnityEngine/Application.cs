// Stand-in for the Unity engine: Application, Screen, Input, Handheld, Android bridge, Debug, Random, Mathf.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Application
	{
		public static List<string> openedUrls = new List<string>();
		public static bool quitCalled;
		static string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "CookingGame");
		// The folder always exists, as Unity's does.
		public static string persistentDataPath { get { return Directory.CreateDirectory(dataPath).FullName; } set { dataPath = value; } }
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string productName = "CookingGame";
		public static string version = "1.0";
		public static string identifier = "com.example.cookinggame";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>
		/// No browser opens here; the URL is only recorded in openedUrls.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); }
		/// <summary>
		/// Quit only sets quitCalled and the program keeps running, while Unity's player would
		/// close.
		/// </summary>
		public static void Quit() { quitCalled = true; }
		public static void LoadLevel(string name) { Host.requestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.requestLoad(name); }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static float dpi = 320f;
	}

	public static class Input
	{
		/// <summary>
		/// Keys are down only during the frame after pressKey, so GetKey acts like GetKeyDown here,
		/// while Unity's GetKey stays true as long as a key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle activityIndicatorStyle;
		public static bool activityIndicatorShown;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { activityIndicatorStyle = style; }
		public static void StartActivityIndicator() { activityIndicatorShown = true; }
	}

	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string>();
		public string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		internal static System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}
}
