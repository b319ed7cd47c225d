/*
 * Runs the game from console commands, playing the part of Unity's editor and player loop. Start
 * resets shared state and builds scene 0, then Main passes each input line to Command, which
 * waits, touches, sets fields, prints the screen or presses a handler. After every PlayerLoop
 * frame, Frame builds the newly active scene if one was loaded, so its scripts exist and have
 * their fields wired before the next frame calls their Awake and Start. Build creates one object
 * per script type and fills its public GameObject and Component fields through Make, whose tables
 * decide which objects start hidden and which get indexed children.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds each scene's objects, wires the scripts' public fields, runs frames
/// and passes typed commands to the scripts.
/// </summary>
public static class Game {

	/// <summary>
	/// Indexed by build index: the script types Build creates for each scene. An index past the
	/// end, passed to Build, throws IndexOutOfRangeException.
	/// </summary>
	static readonly Type[][] scenes = {
		new[] { typeof (ZalraTocript) },
		new[] { typeof (MainMenuLocal), typeof (OtherGames) },
		new[] { typeof (LevelSelection) },
		new[] { typeof (GunSelection) },
		new[] { typeof (GamePlay), typeof (Timer) },
		new[] { typeof (GameOver) },
		new[] { typeof (Store) },
	};

	// The panels and screens that scripts open start hidden.
	static readonly string[] hidden = {
		"localAd", "settingScreen", "reward", "confirmationScreen", "insufficientCash", "lockImage",
		"loadingScreen", "missionScreen", "pauseScreen", "gameOverScreen", "dead", "targetEscaped",
		"killCivilian", "timesUp", "levelClear", "allLevelClear", "rateUsScreen", "unlimitedBulletsButton", "player",
	};

	// The children that scripts index, hidden, at distinct positions.
	static readonly Dictionary<string, int> children = new Dictionary<string, int> {
		{ "Levels", 20 }, { "recommendedGun", 6 }, { "Guns", 6 }, { "activeGun", 6 },
		{ "positionManager", 20 }, { "levelManager", 20 }, { "stars", 5 },
	};

	// The object of a script that holds a handler's button: hidden, the button can't be pressed.
	static readonly Dictionary<string, string> buttons = new Dictionary<string, string> {
		{ "OnClickAd", "localAd" }, { "OnClickInstall", "localAd" }, { "OnCloseAd", "localAd" },
		{ "onClickBack", "settingScreen" }, { "CloseReward", "reward" }, { "OnClickPrevious", "prevButton" },
		{ "OnClickNext", "nextButton" }, { "OnClickSelect", "selectButton" }, { "OnClickBuy", "buyButton" },
		{ "OnClickBuyYes", "confirmationScreen" }, { "OnClickBuyNo", "confirmationScreen" },
		{ "OnClickInsufficientOK", "insufficientCash" }, { "OnClickOK", "missionScreen" }, { "onClickCross", "missionScreen" },
		{ "OnClickResume", "pauseScreen" }, { "onClickRateUsYes", "rateUsScreen" }, { "onClickRateUsLater", "rateUsScreen" },
		{ "onClickRewardedVideo", "rewardedVideoButton" }, { "onClickNext", "levelClear" },
	};

	/// <summary>
	/// The loop stops when a script calls Application.Quit, when input ends (ReadLine gives null),
	/// or on a "quit" line; hasQuit is tested first, so no line is read after a quit.
	/// </summary>
	static void Main () {
		Start ();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Command (line);
		}
	}

	/// <summary>
	/// Starts scene 0 as a fresh install and runs its first frame.
	/// </summary>
	public static void Start () {
		PlayerLoop.Reset ();
		// GameConstant holds only bool, int and float fields, so CreateInstance yields false or 0
		// for each, as on a first launch.
		foreach (FieldInfo field in typeof (GameConstant).GetFields ()) {
			field.SetValue (null, Activator.CreateInstance (field.FieldType));
		}
		// PlayerLoop.Reset leaves these static flags alone, so a new run would otherwise inherit a
		// fetched or completed video from the run before.
		AdsManagerKG.rewardedVideoAvailability = false;
		AdsManagerKG.rewardedVideoCallBackReturned = false;
		AdsManagerKG.rewardedVideoCompleted = false;
		AdsManagerKG.rewardedVideoReady = false;
		FB.IsInitialized = false;
		// Build must come before Frame, because that first frame is what calls Awake and Start on
		// scene 0's scripts.
		Build (0);
		Frame ();
	}

	public static void Command (string line) {
		string[] words = line.Trim ().Split (' ');
		switch (words [0]) {
		case "wait":
			// At 0.02 seconds a frame, "wait 1" runs 50 frames. Rounding keeps "wait 0.1" at 5
			// frames even when the float quotient lands just under 5. A value under 0.01 runs
			// none.
			for (int i = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / PlayerLoop.frameTime); i > 0; i--) {
				Frame ();
			}
			break;
		case "touch":
			// A single Moved touch with a horizontal drag lasts exactly one frame and is cleared
			// afterwards, so later frames see no touch.
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (float.Parse (words [1], CultureInfo.InvariantCulture), 0) } };
			Frame ();
			Input.touches = new Touch[0];
			break;
		case "set":
			// Expects "name=value" with no spaces. Without "=", the missing value throws
			// IndexOutOfRangeException in Set.
			Set (words [1].Split ('='));
			break;
		case "screen":
			foreach (GameObject root in PlayerLoop.roots) {
				Print (root.transform, "");
			}
			break;
		// A blank or all-space line trims to "", which Split turns into a single empty word.
		case "":
			break;
		default:
			Press (words [0]);
			break;
		}
	}

	/// <summary>
	/// Returns true only when a scene load finished at the end of this frame. The new scene's
	/// objects are then built at once, alongside any roots kept by DontDestroyOnLoad.
	/// </summary>
	static bool Frame () {
		if (!PlayerLoop.RunFrame ()) {
			return false;
		}
		Build (SceneManager.GetActiveScene ().buildIndex);
		return true;
	}

	static void Press (string handler) {
		foreach (MonoBehaviour script in PlayerLoop.scripts) {
			// DeclaredOnly skips inherited methods. Scripts are searched in the order they were
			// added, and the first one that declares the handler wins.
			MethodInfo method = script.GetType ().GetMethod (handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method != null) {
				string holder;
				// A handler in buttons is refused when its holder field's object is hidden. Only
				// that object's own activeSelf counts, not its parents'.
				FieldInfo field = buttons.TryGetValue (handler, out holder) ? script.GetType ().GetField (holder) : null;
				if (field != null && !((GameObject)field.GetValue (script)).activeSelf) {
					Console.WriteLine ("No button " + handler + " on the screen.");
					return;
				}
				// The handler is invoked with no arguments, so a handler that takes parameters
				// throws TargetParameterCountException.
				method.Invoke (script, null);
				// The first frame plays out what the handler did. If that frame loaded a scene, a
				// second frame runs Awake and Start on the scene Frame just built.
				if (Frame ()) {
					Frame ();
				}
				return;
			}
		}
		Console.WriteLine ("No button " + handler + " in this scene.");
	}

	/// <summary>
	/// A static field of GameConstant, or else a public field of a script in the scene.
	/// </summary>
	static void Set (string[] assignment) {
		// target stays null for a GameConstant field, which is static; otherwise the first script
		// with a public field of that name gets the value.
		object target = null;
		FieldInfo field = typeof (GameConstant).GetField (assignment [0]);
		for (int i = 0; field == null && i < PlayerLoop.scripts.Count; i++) {
			target = PlayerLoop.scripts [i];
			field = target.GetType ().GetField (assignment [0]);
		}
		if (field == null) {
			Console.WriteLine ("No field " + assignment [0] + " in this scene.");
			return;
		}
		// Parses with the invariant culture: "hitPoints=100" becomes the float 100, and
		// "TargetEscaped=true" becomes the bool true.
		field.SetValue (target, Convert.ChangeType (assignment [1], field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Print (Transform transform, string indent) {
		GameObject gameObject = transform.gameObject;
		// A hidden object is left out together with its whole subtree.
		if (!gameObject.activeSelf) {
			return;
		}
		string line = indent + gameObject.name;
		Text text = gameObject.GetComponent<Text> ();
		Image image = gameObject.GetComponent<Image> ();
		AudioSource sound = gameObject.GetComponent<AudioSource> ();
		if (text != null) {
			line += ": \"" + text.text + "\"";
		}
		if (image != null) {
			line += ": filled " + image.fillAmount.ToString (CultureInfo.InvariantCulture);
			if (image.sprite != null) {
				line += ", sprite \"" + image.sprite.name + "\"";
			}
		}
		if (transform.eulerAngles.y != 0) {
			// The "0.#" format shows at most one decimal: 90 prints as "90" and 12.34 as "12.3".
			line += ": turned " + transform.eulerAngles.y.ToString ("0.#", CultureInfo.InvariantCulture) + " degrees";
		}
		if (sound != null && sound.isPlaying) {
			line += ": playing";
		}
		Console.WriteLine (line);
		for (int i = 0; i < transform.childCount; i++) {
			Print (transform.GetChild (i), indent + "  ");
		}
	}

	static void Build (int scene) {
		foreach (Type type in scenes [scene]) {
			Component script = new GameObject (type.Name).AddComponent (type);
			// Each public GameObject field gets a fresh object named after the field, and each
			// Component field gets a fresh object carrying that component, so field names select
			// entries in hidden and children.
			foreach (FieldInfo field in type.GetFields ()) {
				if (field.FieldType == typeof (GameObject)) {
					field.SetValue (script, Make (field.Name));
				} else if (field.FieldType.IsSubclassOf (typeof (Component)) && field.Name != "playerScript") {
					field.SetValue (script, Make (field.Name).AddComponent (field.FieldType));
				}
			}
		}
		if (scene == 1) {
			OtherGames otherGames = (OtherGames)PlayerLoop.scripts.Find (script => script is OtherGames);
			// The icon is the first child of the OtherGames object, since Make creates field
			// objects as separate roots. The three entries give the menu distinct sprites to cycle
			// through.
			Child (otherGames.gameObject, "icon").AddComponent<Image> ();
			otherGames.otherGamesData = new GamesData[3];
			for (int i = 0; i < 3; i++) {
				otherGames.otherGamesData [i] = new GamesData { name = "Game " + i, link = "market://details?id=example.game" + i, icon = new Sprite { name = "Game " + i } };
			}
		} else if (scene == 4) {
			GamePlay gamePlay = (GamePlay)PlayerLoop.scripts.Find (script => script is GamePlay);
			gamePlay.playerScript = gamePlay.player.AddComponent<FPSPlayer> ();
			// With 200 as full health, the tests expect a life fill of 0.5 after setting hitPoints
			// to 100.
			gamePlay.playerScript.hitPoints = 200;
			GameObject sounds = new GameObject ("Sounds");
			foreach (string sound in new[] { "FHelp", "MHelp", "Breath" }) {
				Child (sounds, sound).AddComponent<AudioSource> ();
			}
			GameObject civilians = new GameObject ("Civilians");
			// Civilians and enemies sit under two roots. Only the civilians' ShootChecker is
			// marked, and the tests find the children by names such as "Civilian 0" and "Enemy 1".
			civilians.AddComponent<ShootChecker> ().isCivilian = true;
			for (int i = 0; i < 3; i++) {
				Child (civilians, "Civilian " + i).AddComponent<CivilianAI> ();
			}
			GameObject enemies = new GameObject ("Enemies");
			enemies.AddComponent<ShootChecker> ();
			for (int i = 0; i < 2; i++) {
				GameObject enemy = Child (enemies, "Enemy " + i);
				enemy.AddComponent<CharacterDamage> ();
				enemy.AddComponent<AI> ();
			}
		}
	}

	static GameObject Make (string name) {
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (Array.IndexOf (hidden, name) < 0);
		int count;
		// A name missing from children leaves count at 0, so no children are made.
		children.TryGetValue (name, out count);
		for (int i = 0; i < count; i++) {
			GameObject child = Child (gameObject, name + " " + i);
			child.SetActive (false);
			// Hidden children placed at x = i, so positions tell them apart; child 2 sits at (2,
			// 0, 0).
			child.transform.position = new Vector3 (i, 0, 0);
			if (name == "Guns") {
				child.AddComponent<GunRotator> ();
			}
		}
		// reward and properties get the Text and Image children that their scripts fill in; each
		// bar's Image starts filled to 1.
		if (name == "reward") {
			GameObject panel = Child (gameObject, "panel");
			Child (panel, "title").AddComponent<Text> ();
			Child (panel, "message").AddComponent<Text> ();
		} else if (name == "properties") {
			foreach (string property in new[] { "Fire Rate", "Zoom" }) {
				GameObject bar = Child (gameObject, property);
				Child (bar, "label").AddComponent<Text> ().text = property;
				Child (bar, "bar").AddComponent<Image> ();
			}
		}
		return gameObject;
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		// Setting the parent removes the child from PlayerLoop.roots, so only the top object of
		// each tree is a root.
		child.transform.parent = parent.transform;
		return child;
	}
}
