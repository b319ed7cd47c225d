/*
 * Store screen that shows the saved coin total every frame and returns to the scene stored in
 * GameConstant.storeScene; the three purchase buttons only play the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sdkbox;

public class Store : MonoBehaviour {

	public AudioSource buttonClick;
	public Text currentCash;

	void Start () {
	}

	void Update () {
		currentCash.text = "x " + PlayerPrefs.GetInt ("CurrentCash");
	}

	public void onClick60000(){
		buttonClick.Play ();
	}

	public void onClick150000(){
		buttonClick.Play ();
	}

	public void onClick350000(){
		buttonClick.Play ();
	}

	public void onClickCombo(){
		GameConstant.storeButton = true;
	}

	public void onClickBack(){
		buttonClick.Play ();
		SceneManager.LoadScene (GameConstant.storeScene);
		GameConstant.storeButton = false;
	}
}
