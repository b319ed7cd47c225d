// Stand-in for the Unity engine's player loop, scaled time, coroutines and scene loading. The
// example runs the game through PlayerLoop, one frame a call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>
	/// Each frame: Awake then Start for scripts that became active, Update for active scripts in
	/// the order they were added, then coroutines whose wait is over, then a pending scene load.
	/// </summary>
	public static class PlayerLoop {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double resumeAt;
		}

		public const float frameTime = 0.02f;
		public static readonly List<GameObject> roots = new List<GameObject> ();
		public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static int frame;
		static double time;

		/// <summary>
		/// A fresh install: no objects, no saved values, time and sound as at launch, scene 0.
		/// </summary>
		public static void Reset () {
			roots.Clear ();
			scripts.Clear ();
			routines.Clear ();
			frame = 0;
			time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll ();
			Input.touches = new Touch[0];
			Application.hasQuit = false;
			AndroidJavaObject.installedPackages.Clear ();
			SceneManager.active = 0;
			SceneManager.loading = -1;
		}

		/// <summary>
		/// Runs one frame; true when a scene was loaded at its end.
		/// </summary>
		public static bool RunFrame () {
			frame++;
			time += Time.deltaTime;
			List<MonoBehaviour> starting = scripts.FindAll (script => !script.started && script.gameObject.activeInHierarchy);
			foreach (MonoBehaviour script in starting) {
				script.started = true;
				Call (script, "Awake");
			}
			foreach (MonoBehaviour script in starting) {
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in scripts.ToArray ()) {
				if (script.started && script.gameObject.activeInHierarchy) {
					Call (script, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.frame < frame && time >= routine.resumeAt) {
					Step (routine);
				}
			}
			if (SceneManager.loading < 0) {
				return false;
			}
			roots.RemoveAll (root => !root.kept);
			scripts.RemoveAll (script => !roots.Contains (script.transform.root.gameObject));
			routines.RemoveAll (routine => !roots.Contains (routine.owner.transform.root.gameObject));
			SceneManager.active = SceneManager.loading;
			SceneManager.loading = -1;
			return true;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine) {
			if (!routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.frame = frame;
			routine.resumeAt = time + (wait != null ? wait.seconds : 0);
		}

		static void Call (MonoBehaviour script, string message) {
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (method != null) {
					method.Invoke (script, null);
				}
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime {
			get { return PlayerLoop.frameTime * timeScale; }
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		internal static int active;
		internal static int loading = -1;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			loading = sceneBuildIndex;
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = active };
		}
	}
}
