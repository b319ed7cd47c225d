/*
 * Drives the main menu. On wake it prefetches ads and initializes Facebook; on start it schedules
 * a repeating notification, shows the banner, restores the sensitivity and sound controls and
 * grants a one-time starting bonus. Buttons switch scenes, cycle sensitivity, toggle sound, open
 * external pages and request a rewarded video. Cash, sensitivity and the ad switch live in
 * PlayerPrefs that other scenes share. The rewarded video result reaches Update through static
 * flags on AdsManagerKG, which then credits coins, shows a popup and refetches the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Facebook.Unity;
using DG.Tweening;

public class MainMenuLocal : MonoBehaviour {

	public AudioSource buttonClick;
	public GameObject settingScreen;
	public GameObject cross;
	public Text sensitivitytext;
	public GameObject removeAds;
	public GameObject restore;
	private string rewardedText;
	/// <summary>
	/// Set in Start, and rewardedText is built from it so the popup states the amount actually
	/// credited.
	/// </summary>
	private int rewardedCash;
	public GameObject reward;
	public GoogleAnalyticsV4 gA;

	void Awake(){
		// An unset "Ads" pref reads as 0, so ads run by default; once it becomes 1, Update hides
		// the removeAds and restore buttons.
		if(PlayerPrefs.GetInt ("Ads") == 0){
			AdsManagerKG.FetchStaticInterstitial ();
		}
		// The rewarded video is fetched whatever the "Ads" pref says.
		AdsManagerKG.FetchRewardedVideoInterstitial ();
		//setting facebook
		if (!FB.IsInitialized) {
			// InitCallback activates the app once init completes, and OnHideUnity pauses or
			// resumes time as the SDK hides or shows the game.
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}
	}

	//local notifications
	void Start(){
		// This runs on every Start, so the repeating notification is scheduled again each time the
		// menu loads.
		LocalNotification.SendRepeatingNotification (1, 86400, 0, "Agent!", "Eliminate the Targets!!!", new Color32 (0, 0, 0, 0), true, true, true, "app_icon");

		//showing banner
		if(PlayerPrefs.GetInt ("Ads") == 0){
			AdsManagerKG.ShowBanner ();
		}

		//setting rewarded text
		rewardedCash = 15050;
		// For example, with 15050 this reads "You Have Successfully Earned: 15050 Coins."
		rewardedText = "You Have Successfully Earned: " + rewardedCash + " Coins.";

		// OnHideUnity can leave the time scale at 0, so it is reset to normal speed here.
		Time.timeScale = 1.0f;

		//setting sensitivity value
		if(PlayerPrefs.GetFloat ("Sensitivity") == 0){
			// An unset float pref reads 0, so a fresh install starts at 0.05, shown as "1 x".
			PlayerPrefs.SetFloat ("Sensitivity", 0.05f);
		}

		// Exact float equality works because this class only ever stores the literals 0.05, 0.1
		// and 0.15; any other stored value leaves the label as it is.
		if (PlayerPrefs.GetFloat ("Sensitivity") == 0.05f) {
			sensitivitytext.text = "1 x";
		}

		if (PlayerPrefs.GetFloat ("Sensitivity") == 0.1f) {
			sensitivitytext.text = "2 x";
		}

		if (PlayerPrefs.GetFloat ("Sensitivity") == 0.15f) {
			sensitivitytext.text = "3 x";
		}

		//setting sound
		if (AudioListener.volume == 1.0f) {
			// The cross overlay shows exactly when the global volume is anything other than 1.
			cross.SetActive (false);
		} else {
			cross.SetActive (true);
		}

		StartingReward ();
	}

	void Update(){
		// The activeSelf check makes this hiding happen only once, on the first frame after the
		// "Ads" pref reads 1.
		if (PlayerPrefs.GetInt ("Ads") == 1 && removeAds.activeSelf == true) {
			removeAds.SetActive (false);
			restore.SetActive (false);
		}

		// The ad result is polled each frame instead of handled in the ad callback. Both flags are
		// cleared once the result has been acted on.
		if (AdsManagerKG.rewardedVideoCallBackReturned) {
			AdsManagerKG.rewardedVideoCallBackReturned = false;
			RewardedVideoStatus (AdsManagerKG.rewardedVideoCompleted);
			AdsManagerKG.rewardedVideoCompleted = false;
		}
    }

	public void StartingReward(){
		// The "StartingReward" flag makes the bonus one-time: for example, 0 cash becomes 40000
		// and the flag becomes 1, so later Starts skip it.
		if (PlayerPrefs.GetInt ("StartingReward") == 0) {
			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + 40000);
			PlayerPrefs.SetInt ("StartingReward", 1);
		}
	}

	//Buttons User Defined Functions

	//Start
	public void LoadNextScene(){
		SceneManager.LoadScene ((SceneManager.GetActiveScene().buildIndex) + 1);
	}

	public void onClickSensitivity(){
		// Cycles 0.05 → 0.1 → 0.15 → 0.05 with labels "2 x", "3 x" and "1 x"; a stored value
		// outside these three matches no branch, so nothing changes.
		buttonClick.Play ();
		if (PlayerPrefs.GetFloat ("Sensitivity") == 0.05f) {
			PlayerPrefs.SetFloat ("Sensitivity", 0.1f);
			sensitivitytext.text = "2 x";
		} else if (PlayerPrefs.GetFloat ("Sensitivity") == 0.1f) {
			PlayerPrefs.SetFloat ("Sensitivity", 0.15f);
			sensitivitytext.text = "3 x";
		} else if (PlayerPrefs.GetFloat ("Sensitivity") == 0.15f) {
			PlayerPrefs.SetFloat ("Sensitivity", 0.05f);
			sensitivitytext.text = "1 x";
		}
	}

	//Store
	public void onClickStore(){
		gA.LogEvent ("Store", "Button Pressed", "From Main Menu", 1);
		buttonClick.Play ();
		// Store.onClickBack reads this build index to return here; build index 6 is then loaded as
		// the store.
		GameConstant.storeScene = SceneManager.GetActiveScene ().buildIndex;
		SceneManager.LoadScene (6);
	}

	//Play
	public void OnClickPlay(){
		buttonClick.Play ();

		//Show Interstitial
		if(PlayerPrefs.GetInt ("Ads") == 0){
			AdsManagerKG.ShowStaticInterstitial ();
		}

		LoadNextScene ();
	}

	//Setting
	public void onClickSettings(){
		buttonClick.Play ();
		settingScreen.SetActive (true);
	}

	public void onClickBack(){
		buttonClick.Play ();
		settingScreen.SetActive (false);
	}

	public void onClickSound(){
		buttonClick.Play ();
		// Toggles the global volume between 1 and 0; any volume other than 1 is treated as muted
		// and raised to 1.
		if (AudioListener.volume == 1.0f) {
			cross.SetActive (true);
			AudioListener.volume = 0f;
		} else {
			cross.SetActive (false);
			AudioListener.volume = 1.0f;
		}
	}

	//More games
	public void onClickMoreGames(){
		gA.LogEvent ("More Games", "Button Pressed", "From Main Menu", 1);
		buttonClick.Play ();
		Application.OpenURL ("market://search?q=pub:Example+Studio");
	}

	//Facebook
	public void onClickFacebook(){
		gA.LogEvent ("Facebook Page", "Button Pressed", "From Main Menu", 1);
		buttonClick.Play ();
		Application.OpenURL ("https://social.example/example-studio-game/");
	}

	//Tweeter
	public void onClickTweeter(){
		gA.LogEvent ("Tweeter Page", "Button Pressed", "From Main Menu", 1);
		buttonClick.Play ();
		Application.OpenURL ("https://social.example/example-studio");
	}

	//Exit
	public void onClickExit(){
		buttonClick.Play ();
		Application.Quit ();
	}

	//Facebook Related Functions
	private void InitCallback (){
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	private void OnHideUnity (bool isGameShown){
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

	//Rewarded Video
	public void onClickRewardedVideo(){
		// Availability is refreshed first so that rewardedVideoAvailability, read below, is
		// current.
		AdsManagerKG.CheckRewardedVideoInterstitialAvailablity ();
		gA.LogEvent ("Rewarded Video", "Button Pressed", "From Main Menu", 1);
		Time.timeScale = 1.0f;

		if (AdsManagerKG.rewardedVideoAvailability) {
			AdsManagerKG.ShowRewardedVideoInterstitial ();
			gA.LogEvent ("Rewarded Video", "Available", "From Main Menu", 2);
		} else {
			// The reward popup is reused for both outcomes: the first Text under its first child
			// gets the heading and the second gets the message.
			reward.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text = "Sorry!";
			reward.transform.GetChild (0).GetChild(1).GetComponent<Text> ().text = "No Offers Currently Available";
			reward.SetActive (true);
			gA.LogEvent ("Rewarded Video", "UnAvailable", "From Main Menu", 3);
		}
	}

	public void CloseReward(){
		reward.SetActive (false);
	}

	/// <summary>
	/// Reached from Update once the ad reports back. Only a completed view credits rewardedCash, so
	/// 40000 cash becomes 55050. In either case a new rewarded video is fetched for the next
	/// request.
	/// </summary>
	private void RewardedVideoStatus (bool completed){
		if (completed) {
			gA.LogEvent ("Rewarded Video", "Complete", "From Main Menu", 4);
			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") + rewardedCash);
			reward.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text = "Congrats!";
			reward.transform.GetChild (0).GetChild(1).GetComponent<Text> ().text = rewardedText;
			reward.SetActive (true);
		} else {
			gA.LogEvent ("Rewarded Video", "Incomplete", "From Main Menu", 5);
		}
		AdsManagerKG.FetchRewardedVideoInterstitial ();
	}
}
