/*
 * Runs the gun selection screen. The saved "GunSelected" index in PlayerPrefs picks which child of
 * Guns is shown, and every handler reads and writes that pref instead of a field. Ownership is
 * kept in "Gun"+index prefs, where 1 means owned, and cash in "CurrentCash". Next and Previous
 * move the index, then gunPriceUpdating loads that gun's price, name and stat values, and
 * PropertiesDisplay draws them as bars. Buying goes through OnClickBuy and then OnClickBuyYes or
 * OnClickBuyNo; OnClickSelect keeps the saved index and loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GunSelection : MonoBehaviour 
{

	public AudioSource buttonClick;

	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject Guns;
	public GameObject confirmationScreen;
	public GameObject insufficientCash;
	public GameObject loadingScreen;
	public GameObject selectButton;
	public GameObject buyButton;
	public GameObject lockImage;
	public GameObject priceDetail;

	public Text currentCash;
	public Text gunPrice; 

	/// <summary>
	/// Price of the gun currently shown, set by gunPriceUpdating and compared with "CurrentCash" in
	/// OnClickBuyYes.
	/// </summary>
	int gunPriceInt;
	public GameObject properties;
	/// <summary>
	/// fireRate and zoom are used here only as fill amounts, from 0.2 to 1, for the stat bars in
	/// PropertiesDisplay.
	/// </summary>
	float fireRate;
	float zoom;

	public Text sniperName;

	public GameObject recommendedGun;
	public Text recommendedGunName;

	public GoogleAnalyticsV4 gA;

	void Awake () {
		// Ads are fetched and shown only when the "Ads" pref is 0, which is also what GetInt
		// returns when the key was never saved.
		if(PlayerPrefs.GetInt("Ads")==0){
			AdsManagerKG.FetchStaticInterstitial ();
			AdsManagerKG.FetchVideoInterstitial ();
		}
	}
	void Start() {
	if(PlayerPrefs.GetInt("Ads")==0){
		AdsManagerKG.ShowBanner ();
	}
		// A missing "GunSelected" key reads as 0, so a first visit starts on the first child.
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (true);
		currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
		// Marks gun 0 as owned on every visit, so it can always be selected without buying.
		PlayerPrefs.SetInt ("Gun" + 0, 1);
		// A "Gun"+index key that was never written reads as 0, so any gun not yet bought shows the
		// buy button, the lock and the price.
		if (PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected")) == 0) {
			buyButton.SetActive (true);
			selectButton.SetActive (false);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);
		} else {
			buyButton.SetActive (false);
			selectButton.SetActive (true);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}
		// Runs for owned guns too, so the name and bars always match the shown child.
		gunPriceUpdating ();
		RecommededGun ();
		Debug.Log ("Gun" + PlayerPrefs.GetInt("GunSelected"));
	}
		

	void Update () {

		// Hides the arrow at either end, index 0 or 5, every frame. OnClickNext and
		// OnClickPrevious turn the opposite arrow back on, which keeps the index between 0 and 5.
		if (PlayerPrefs.GetInt ("GunSelected") == 0) {
			prevButton.SetActive (false);
		} else if (PlayerPrefs.GetInt ("GunSelected") == 5) {
			nextButton.SetActive (false);
		}
	}

	public void LoadNextScene() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
	}

	public void LoadPreviousScene() {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex - 1);
	}

	public void OnClickStore(){
		buttonClick.Play ();
		// Stores this scene's build index in GameConstant.storeScene before loading build index 6,
		// so the value is already set when that scene starts.
		GameConstant.storeScene = SceneManager.GetActiveScene ().buildIndex;
		SceneManager.LoadScene (6);
	}

	public void OnClickBuy(){
		gA.LogEvent("Store","Button Pressed", "From Gun Selection", 2);
		buttonClick.Play ();
		confirmationScreen.SetActive (true);
		Guns.SetActive (false);
		recommendedGun.SetActive (false);
	}

	public void OnClickBuyNo(){
		buttonClick.Play ();
		confirmationScreen.SetActive (false);
		Guns.SetActive (true);
		recommendedGun.SetActive (true);
			}

	public void OnClickBuyYes(){
		Debug.Log ("buy yes");
		buttonClick.Play ();
		confirmationScreen.SetActive (false);
		// Example: with 400000 cash and index 1 (price 300000), the gun is marked owned and cash
		// drops to 100000, shown as "x 100000". With too little cash only the shortage panel
		// opens, and Guns stays hidden until OnClickInsufficientOK.
		if (PlayerPrefs.GetInt ("CurrentCash") >= gunPriceInt) {
			PlayerPrefs.SetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected"), 1);
			PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") - gunPriceInt);
			currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
			buyButton.SetActive (false);
			selectButton.SetActive (true);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
			Guns.SetActive (true);
			recommendedGun.SetActive (true);
		}
		else{
			insufficientCash.SetActive (true);
		}
	}

	public void OnClickInsufficientOK(){
		buttonClick.Play ();
		insufficientCash.SetActive (false);
		Guns.SetActive (true);
		recommendedGun.SetActive (true);
	}

	public void OnClickBack(){
		buttonClick.Play ();
		LoadPreviousScene ();
	}

	public void OnClickSelect(){
		buttonClick.Play ();
		Guns.SetActive (false);
		recommendedGun.SetActive (false);
		loadingScreen.SetActive (true);
		if(PlayerPrefs.GetInt("Ads")==0){
			AdsManagerKG.ShowStaticInterstitial ();
			AdsManagerKG.HideBanner ();
		}
		string eventActionSelect = "Selected Gun "+ PlayerPrefs.GetInt("GunSelected");
		gA.LogEvent ("Guns", "Pressed Button", eventActionSelect, 1);
		LoadNextScene ();
	}

	public void OnClickNext() {
		buttonClick.Play ();
		// Hide the current child before the pref changes. The increment must come before showing
		// the new child and before gunPriceUpdating, because both read the index back from
		// PlayerPrefs.
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (false);
		PlayerPrefs.SetInt ("GunSelected", PlayerPrefs.GetInt ("GunSelected") + 1);
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (true);
		prevButton.SetActive (true);
		gunPriceUpdating ();
		if (PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected")) == 0) {
			buyButton.SetActive (true);
			selectButton.SetActive (false);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);
		} else {
			buyButton.SetActive (false);
			selectButton.SetActive (true);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}
	}



	public void OnClickPrevious() {
		buttonClick.Play ();
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (false);
		// Same order as OnClickNext, stepping the saved index down by one.
		PlayerPrefs.SetInt ("GunSelected", PlayerPrefs.GetInt ("GunSelected") - 1);
		Guns.transform.GetChild (PlayerPrefs.GetInt ("GunSelected")).gameObject.SetActive (true);
		nextButton.SetActive (true);
		gunPriceUpdating ();
		if (PlayerPrefs.GetInt ("Gun" + PlayerPrefs.GetInt ("GunSelected")) == 0) {

			buyButton.SetActive (true);
			selectButton.SetActive (false);
			lockImage.SetActive (true);
			gunPriceUpdating ();
			priceDetail.SetActive (true);
		} else {
			buyButton.SetActive (false);
			selectButton.SetActive (true);
			lockImage.SetActive (false);
			priceDetail.SetActive (false);
		}
	}
		

	public void gunPriceUpdating(){
		// Maps the saved index to price, stat values and name. An index outside 0 to 5 matches no
		// case and leaves the previous values in place.
		switch (PlayerPrefs.GetInt ("GunSelected")) {
		case 0:
			gunPriceInt = 0;
			fireRate = 0.2f;
			zoom = 0.3f;
			sniperName.text = "VSK-94";
			break;
		case 1:
			gunPriceInt = 300000;
			fireRate = 0.35f;
			zoom = 0.4f;
			sniperName.text = "Dragunov SVU";
			break;			
		case 2:
			gunPriceInt = 650000;
			fireRate = 0.4f;
			zoom = 0.5f;
			sniperName.text = "Barrett M98";
			break;
		case 3:
			gunPriceInt = 1000000;
			fireRate = 0.5f;
			zoom = 0.6f;
			sniperName.text = "Remington SR-8";
			break;
		case 4:
			gunPriceInt = 1650000;
			fireRate = 0.6f;
			zoom = 0.7f;
			sniperName.text = "Blaster R93";
			break;
		case 5:
			gunPriceInt = 2500000;
			fireRate = 0.9f;
			zoom = 1f;
			sniperName.text = "Gewehr 98";
			break;

		}
		gunPrice.text = gunPriceInt.ToString ();
		PropertiesDisplay ();
	}

	public void PropertiesDisplay(){
		// Each entry under properties holds its bar as child 1. Entry 0 gets fireRate and entry 1
		// gets zoom, as Image fill amounts in the 0 to 1 range.
		properties.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Image> ().fillAmount = fireRate;
		properties.transform.GetChild (1).transform.GetChild (1).gameObject.GetComponent<Image> ().fillAmount = zoom;
	}

	public void RecommededGun(){
			// Bands of level indexes choose the child: 0-2 give 0, 3-5 give 1, 6-8 give 2, 9-11
			// give 3, 12-14 give 4, and 15 and up give 5. For example, level index 7 shows child
			// 2. This is only called from Start, so other children are not cleared first.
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

}
