// Stand-in for the Unity engine's services to scripts: sound, saved values, touch input, the
// application, logging, random numbers, movies and the Android player. Nothing is rendered or
// heard; what a player would see happen is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Saved values, in memory; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static float GetFloat (string key) {
			float value;
			floats.TryGetValue (key, out value);
			return value;
		}

		public static void SetFloat (string key, float value) {
			floats [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
			floats.Clear ();
		}
	}

	/// <summary>
	/// The example sets touches for one frame.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}
	}

	public static class Application {
		public static bool hasQuit;

		public static void OpenURL (string url) {
			Console.WriteLine ("Opens " + url);
		}

		public static void Quit () {
			Console.WriteLine ("The game quits.");
			hasQuit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Handheld {
		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode) {
			Console.WriteLine ("Movie: " + path);
		}
	}

	/// <summary>
	/// The Android player's Java objects: the current activity, its package manager, and a launch
	/// intent for a package in installedPackages only.
	/// </summary>
	public class AndroidJavaObject {
		public static readonly List<string> installedPackages = new List<string> ();
		readonly string className;

		public AndroidJavaObject (string className) {
			this.className = className;
		}

		public T Call<T> (string methodName, params object[] args) {
			if (className == "android.app.Activity" && methodName == "getPackageManager") {
				return (T)(object)new AndroidJavaObject ("android.content.pm.PackageManager");
			}
			if (className == "android.content.pm.PackageManager" && methodName == "getLaunchIntentForPackage") {
				return installedPackages.Contains ((string)args [0]) ? (T)(object)new AndroidJavaObject ("android.content.Intent") : default (T);
			}
			throw new Exception ("No method " + methodName + " in " + className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) : base (className) {
		}

		public T GetStatic<T> (string fieldName) {
			if (fieldName == "currentActivity") {
				return (T)(object)new AndroidJavaObject ("android.app.Activity");
			}
			throw new Exception ("No field " + fieldName);
		}
	}
}
