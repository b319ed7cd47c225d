/*
 * Runs the mission picker. The "LevelSelected" pref is the zero-based index of the shown child of
 * Levels, and every handler reads it back from PlayerPrefs. Moving with OnClickNext or
 * OnClickPrevious refreshes the lock state, the "MISSION # n" label and the recommended gun.
 * Through Level, each move also sets the static GameConstant timer, kill count and bullet count,
 * along with a matching mission text. OnClickSelect turns the index into the one-based
 * GameConstant.SelectedLevel and loads the next scene in build order, leaving the chosen mission's
 * settings in GameConstant.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public AudioSource buttonClick;

	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject Levels;
	public GameObject confirmationScreen;
	public GameObject insufficientCash;
	public GameObject selectButton;
	public GameObject lockImage;
	public Text levelNo;

	public GameObject recommendedGun;
	public Text recommendedGunName;

	/// <summary>
	/// Rewritten by Level for each mission.
	/// </summary>
	public Text missionDetail;


	public GoogleAnalyticsV4 gA;

	void Awake () {
		// Ad calls happen only while the "Ads" pref is 0, which is also the value read for a
		// missing key.
		if(PlayerPrefs.GetInt("Ads")==0){
			AdsManagerKG.FetchStaticInterstitial ();
			AdsManagerKG.FetchVideoInterstitial ();
		}
	}

	void Start() {

		if(PlayerPrefs.GetInt("Ads")==0){
			AdsManagerKG.ShowBanner ();
		}
		// Resets time scale to 1, so the screen runs at normal speed even if it was left at
		// another value.
		Time.timeScale = 1;
		Levels.transform.GetChild (PlayerPrefs.GetInt ("LevelSelected")).gameObject.SetActive (true);
		// Unlocks the first mission on every visit.
		PlayerPrefs.SetInt ("Level" + 0, 1);
		// Start repeats the steps that OnClickNext takes, for the saved index. Returning to this
		// scene therefore shows that mission's lock state, settings, label and recommendation.
		unLocker ();
		Level ();
		// The label is one-based: index 0 shows "MISSION # 1".
		levelNo.text = "MISSION # "+(PlayerPrefs.GetInt("LevelSelected")+1);
RecommededGun ();
		
	}

	void Update () {

		// Hides an arrow at either end, index 0 or the last child of Levels. The click handlers
		// turn the opposite arrow back on, so the index stays within the children.
		if (PlayerPrefs.GetInt ("LevelSelected") == 0) {
			prevButton.SetActive (false);
		} else if (PlayerPrefs.GetInt ("LevelSelected") == Levels.transform.childCount - 1) {
			nextButton.SetActive (false);
		}
	}

	public void LoadNextScene() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
	}

	public void LoadPreviousScene() {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex - 1);
	}

	public void unLocker(){
		// A mission is locked when its index is greater than the "Level" pref. For example, with
		// "Level" at 2, index 3 hides the select button and shows the lock, while 0 to 2 stay
		// open. A missing "Level" key reads as 0, so only the first mission is open.
		if (PlayerPrefs.GetInt ("LevelSelected") > PlayerPrefs.GetInt ("Level")) {
			selectButton.SetActive (false);
			lockImage.SetActive (true);
			gunPriceUpdating ();
		} else {
			selectButton.SetActive (true);
			lockImage.SetActive (false);
		}
	}

	public void OnClickBuy(){
		buttonClick.Play ();
		confirmationScreen.SetActive (true);
		Levels.SetActive (false);
	}

	public void OnClickBuyNo(){
		buttonClick.Play ();
		confirmationScreen.SetActive (false);
		Levels.SetActive (true);
	}

	public void OnClickStore(){
		buttonClick.Play ();
		// Saves this scene's build index in GameConstant.storeScene before loading build index 6.
		GameConstant.storeScene = SceneManager.GetActiveScene ().buildIndex;
		SceneManager.LoadScene (6);
	}

	public void OnClickInsufficientOK(){
		buttonClick.Play ();
		insufficientCash.SetActive (false);
		Levels.SetActive (true);
	}
	public void OnClickBack(){
		buttonClick.Play ();
		LoadPreviousScene ();
	}

	public void OnClickSelect(){
		// Converts the zero-based index to a one-based number. For example, index 0 becomes 1,
		// which also names the analytics event "Level 1" and is passed as its value.
		GameConstant.SelectedLevel = PlayerPrefs.GetInt ("LevelSelected") + 1;
		string eventActionSelect = "Level "+ GameConstant.SelectedLevel;
gA.LogEvent ("Levels", "Pressed Button", eventActionSelect, GameConstant.SelectedLevel);
		buttonClick.Play ();
		// GameConstant already holds this mission's timer, kills and bullets from the last Level
		// call, so only the scene load remains.
		LoadNextScene ();
	}

	public void OnClickNext() {
		buttonClick.Play ();
		// The old child is hidden before the pref is incremented. Every line after that reads the
		// new index, so this order must be kept.
		Levels.transform.GetChild (PlayerPrefs.GetInt ("LevelSelected")).gameObject.SetActive (false);
		PlayerPrefs.SetInt ("LevelSelected", PlayerPrefs.GetInt ("LevelSelected") + 1);
		Levels.transform.GetChild (PlayerPrefs.GetInt ("LevelSelected")).gameObject.SetActive (true);
		prevButton.SetActive (true);
		unLocker ();
		levelNo.text = "MISSION # "+(PlayerPrefs.GetInt("LevelSelected")+1);
RecommededGun ();
		Level ();
	}



	public void OnClickPrevious() {
		buttonClick.Play ();
		Levels.transform.GetChild (PlayerPrefs.GetInt ("LevelSelected")).gameObject.SetActive (false);
		// Mirror of OnClickNext, stepping the saved index down by one.
		PlayerPrefs.SetInt ("LevelSelected", PlayerPrefs.GetInt ("LevelSelected") - 1);
		Levels.transform.GetChild (PlayerPrefs.GetInt ("LevelSelected")).gameObject.SetActive (true);
		nextButton.SetActive (true);
		unLocker ();
		levelNo.text = "MISSION # "+(PlayerPrefs.GetInt("LevelSelected")+1);
RecommededGun ();
		Level ();
	}

	public void gunPriceUpdating(){
		switch (PlayerPrefs.GetInt ("LevelSelected")) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}

	public void gunPropertiesUpdate(){
		switch (PlayerPrefs.GetInt ("LevelSelected")) {
		case 0:
			break;
		case 1:
		case 2:
			break;
		case 3:
			break;

		}
	}

	public void RecommededGun(){
		// Clears every recommended-gun child first, because navigation calls this repeatedly and
		// only one should stay visible.
		for(int i = 0;i< recommendedGun.transform.childCount;i++){
			recommendedGun.transform.GetChild (i).gameObject.SetActive (false);
		}
		// Bands of three indexes choose the child: 0-2 give 0, 3-5 give 1, 6-8 give 2, 9-11 give
		// 3, 12-14 give 4, and 15 and above give 5. For example, index 10 shows child 3.
		if (PlayerPrefs.GetInt ("LevelSelected") < 3) {
			recommendedGun.transform.GetChild (0).gameObject.SetActive (true);
			recommendedGunName.text = "VSK-94";
		} else if(PlayerPrefs.GetInt ("LevelSelected") > 2 && PlayerPrefs.GetInt ("LevelSelected") < 6){
			recommendedGun.transform.GetChild (1).gameObject.SetActive (true);
			recommendedGunName.text = "Dragunov SVU";
		}
		else if(PlayerPrefs.GetInt ("LevelSelected") > 5 && PlayerPrefs.GetInt ("LevelSelected") < 9){
			recommendedGun.transform.GetChild (2).gameObject.SetActive (true);
			recommendedGunName.text = "Barrett M98";
		}
		else if(PlayerPrefs.GetInt ("LevelSelected") > 8 && PlayerPrefs.GetInt ("LevelSelected") < 12){
			recommendedGun.transform.GetChild (3).gameObject.SetActive (true);
			recommendedGunName.text = "Remington SR-8";
		}
		else if(PlayerPrefs.GetInt ("LevelSelected") > 11 && PlayerPrefs.GetInt ("LevelSelected") < 15){
			recommendedGun.transform.GetChild (4).gameObject.SetActive (true);
			recommendedGunName.text = "Blaster R93";
		}
		else if(PlayerPrefs.GetInt ("LevelSelected") > 14){
			recommendedGun.transform.GetChild (5).gameObject.SetActive (true);
			recommendedGunName.text = "Gewehr 98";
		}
	}

	public void Level(){
		// Switches on the one-based mission number. Each case sets GameConstant.timer, killsCount
		// and BuletsGiven, then builds missionDetail from those same fields so the text matches
		// them. Missions rotate through three kinds: crowd targets (1, 4, 7, ...), rooftop snipers
		// (2, 5, 8, ...) and checkpoint soldiers (3, 6, 9, ...). In every case BuletsGiven is at
		// least killsCount. A number outside 1 to 20 leaves GameConstant and the text unchanged.
		switch (PlayerPrefs.GetInt ("LevelSelected") + 1) {
		case 1:
				GameConstant.timer = 60;
				GameConstant.killsCount = 1;
				GameConstant.BuletsGiven = 3;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agent dressed as civilians among the crowd and eliminate him with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 2:
				GameConstant.timer = 60;
				GameConstant.killsCount = 1;
				GameConstant.BuletsGiven = 3;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldier on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 3:
				GameConstant.timer = 60;
				GameConstant.killsCount = 1;
				GameConstant.BuletsGiven = 3;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldier at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 4:
				// Example: index 3 gives mission 4, with timer 45, 2 kills and 4 bullets.
				GameConstant.timer = 45;
				GameConstant.killsCount = 2;
				GameConstant.BuletsGiven = 4;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 5:
				GameConstant.timer = 45;
				GameConstant.killsCount = 2;
				GameConstant.BuletsGiven = 4;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 6:
				GameConstant.timer = 45;
				GameConstant.killsCount = 3;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldiers at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 7:
				GameConstant.timer = 45;
				GameConstant.killsCount = 2;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 8:
				GameConstant.timer = 50;
				GameConstant.killsCount = 3;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 9:
				GameConstant.timer = 50;
				GameConstant.killsCount = 3;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldiers at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 10:
				GameConstant.timer = 60;
				GameConstant.killsCount = 3;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 11:
				GameConstant.timer = 50;
				GameConstant.killsCount = 4;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 12:
				GameConstant.timer = 60;
				GameConstant.killsCount = 4;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldiers at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 13:
				GameConstant.timer = 60;
				GameConstant.killsCount = 4;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 14:
				GameConstant.timer = 60;
				GameConstant.killsCount = 5;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 15:
			GameConstant.timer = 55;
				GameConstant.killsCount = 4;
				GameConstant.BuletsGiven = 4;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldiers at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 16:
				GameConstant.timer = 65;
				GameConstant.killsCount = 4;
				GameConstant.BuletsGiven = 4;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 17:
				GameConstant.timer = 70;
				GameConstant.killsCount = 6;
				GameConstant.BuletsGiven = 6;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 18:
				GameConstant.timer = 60;
				GameConstant.killsCount = 5;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Kill " + GameConstant.killsCount + " enemy soldiers at the check post on the road block to make way for our secret agent to pass. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 19:
				GameConstant.timer = 60;
				GameConstant.killsCount = 5;
				GameConstant.BuletsGiven = 5;
				missionDetail.text = "Find " + GameConstant.killsCount + " secret agents dressed as civilians among the crowd and eliminate them with your sniper gun. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		case 20:
				// Mission 20 has the highest counts, 7 kills and 7 bullets, with timer 70.
				GameConstant.timer = 70;
				GameConstant.killsCount = 7;
				GameConstant.BuletsGiven = 7;
				missionDetail.text = "Eliminate " + GameConstant.killsCount + " enemy snipers on the roof top to make sure our soldiers on the ground are safe to carry out the required operation. You have " + GameConstant.BuletsGiven + " bullets available with you for this mission.";
			break;
		}
	}
}
