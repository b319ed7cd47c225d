// Stand-in for Facebook's SDK: Init marks it initialised and calls back; ActivateApp prints.
using System;

namespace Facebook.Unity {

	public static class FB {
		public static bool IsInitialized;

		public static void Init (Action onInitComplete, Action<bool> onHideUnity) {
			IsInitialized = true;
			onInitComplete ();
		}

		public static void ActivateApp () {
			Console.WriteLine ("Facebook: app activated");
		}
	}
}
