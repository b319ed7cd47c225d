// Stand-in for the local notification plug-in: prints what is scheduled and how often.
using System;
using UnityEngine;

public static class LocalNotification {

	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon) {
		Console.WriteLine ("Notification " + id + " \"" + title + " " + message + "\" every " + delay + " seconds");
	}
}
