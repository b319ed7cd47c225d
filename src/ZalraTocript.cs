/*
 * Starts by playing a full-screen movie, then a coroutine starts the menu sound and keeps it alive
 * across scene loads. It then either loads scene 1 or, when a given Android app is not installed
 * and the "Ads" pref is 0, shows the localAd panel. Each panel button logs its own analytics event
 * and then loads scene 1; two of them first open that app's store page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ZalraTocript : MonoBehaviour {

	public AudioSource MenuSound;
	public GameObject localAd;
	public GoogleAnalyticsV4 gA;
	// Use this for initialization
	void Start () {

		Handheld.PlayFullScreenMovie ("zalrato.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		// A zero wait still resumes the coroutine on a later frame, not inside Start.
		StartCoroutine (waiter (0f));
	}

	IEnumerator waiter(float wait){
		yield return new WaitForSeconds (wait);
		MenuSound.Play ();
		DontDestroyOnLoad (MenuSound);

		if(!IsAppInstalled("com.zalrato.us.army.zombie.slayer.android")&& PlayerPrefs.GetInt("Ads")==0){
			AdsManagerKG.HideBanner ();
			gA.LogEvent ("Zombie Slayer Ad", "Displayed", "at Privevio Games", 1);
			localAd.SetActive (true);
		}
		else{
		SceneManager.LoadScene(1);}

	}
	public void OnClickAd(){
		gA.LogEvent ("Zombie Slayer Ad", "Clicked Ad", "at Privevio Games", 1);
		Application.OpenURL("market://details?id=com.zalrato.us.army.zombie.slayer.android");
		SceneManager.LoadScene(1);			
	}

	public void OnClickInstall(){
		gA.LogEvent ("Zombie Slayer Ad", "Clicked Install", "at Privevio Games", 2);
		Application.OpenURL("market://details?id=com.zalrato.us.army.zombie.slayer.android");
		SceneManager.LoadScene(1);
	}

	public void OnCloseAd(){
		gA.LogEvent ("Zombie Slayer Ad", "Clicked Later", "at Privevio Games", 3);
		SceneManager.LoadScene(1);
	}

	public bool IsAppInstalled(string bundleID) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");

		Debug.Log(" ********LaunchOtherApp ");
		AndroidJavaObject launchIntent = null;
		try{
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		}catch(System.Exception e){
			Debug.Log("exception" + e.Message);
		}

		// A missing package gives a null intent, and an exception leaves the intent null, so both
		// count as not installed.
		if(launchIntent == null)
			return false;
		return true;
		
	}
}
