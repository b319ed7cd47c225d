/*
 * Rotates a cross-promotion button through a configured list of games. The "OtherGames" pref holds
 * the current index and the first child shows that game's icon; each click opens the link,
 * advances the index and refreshes the icon.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GamesData {
	public string name , link;
	public Sprite icon;
}

public class OtherGames : MonoBehaviour {

	public AudioSource buttonClick;
	public GamesData[] otherGamesData;

	void Awake () {
		IconActivation ();
	}

	public void otherGames(){
		buttonClick.Play ();
		Application.OpenURL (otherGamesData [PlayerPrefs.GetInt ("OtherGames")].link);
		updatePlayerPrefs ();
	}

	//updatePlayerPrefs
	void updatePlayerPrefs(){
		// With three entries the index runs 0, 1, 2 and then wraps to 0.
		if (PlayerPrefs.GetInt ("OtherGames") == (otherGamesData.Length - 1)) {
			PlayerPrefs.SetInt ("OtherGames", 0);
		} else {
			PlayerPrefs.SetInt ("OtherGames", (PlayerPrefs.GetInt ("OtherGames") + 1));
		}

		IconActivation ();
	} 

	//iconActivation
	void IconActivation(){
		transform.GetChild (0).GetComponent<Image> ().sprite = otherGamesData [PlayerPrefs.GetInt ("OtherGames")].icon;
	}
}
