using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scenes share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the example as a player does, from a fresh start.
/// </summary>
static class Play {
	public static StringWriter output;
	public static readonly string[] toMenu = { "wait 1", "OnCloseAd" };
	public static readonly string[] toMission = { "wait 1", "OnCloseAd", "OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK" };

	public static void Start (params string[] commands) {
		output = new StringWriter ();
		Console.SetOut (output);
		Game.Start ();
		Do (commands);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) {
			Game.Command (command);
		}
	}

	/// <summary>
	/// Reports the mission's targets down with the given time left, and waits for the summary.
	/// </summary>
	public static void Clear (string timeLeft) {
		Do ("set timer=" + timeLeft, "set killsCount=0", "wait 4");
	}

	public static T Script<T> () {
		return PlayerLoop.scripts.OfType<T> ().First ();
	}

	public static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	public static string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	public static int Scene {
		get { return SceneManager.GetActiveScene ().buildIndex; }
	}

	public static bool Printed (string line) {
		return output.ToString ().Contains (line);
	}
}
