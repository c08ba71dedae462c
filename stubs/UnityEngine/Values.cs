// Stand-in for the Unity engine (not Unity itself): vectors, time, saved preferences, the platform
// and the log, with only the members that the game's scripts, the example and the tests use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}
	}

	public static class Time
	{
		public static float timeScale=1;
		// Scaled time, moved on by Engine.Frame.
		public static float time { get; internal set; }
	}

	/// <summary>
	/// Kept in memory for the run, not on disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string,int> ints=new Dictionary<string,int>();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt (string key, int value)
		{
			ints[key]=value;
		}

		public static void DeleteAll ()
		{
			ints.Clear();
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		LinuxPlayer
	}

	public static class Application
	{
		// This machine's platform, never IPhonePlayer.
		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine("Open URL "+url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}
}
