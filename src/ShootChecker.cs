/*
 * Sits on a parent of either civilians or enemies and reacts to the first shot. When
 * GameConstant.bulletFired becomes true, Alert makes each living civilian child run and then plays
 * a random cry followed by a breath sound. Otherwise, each living enemy child's AI is alerted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootChecker : MonoBehaviour {

	public bool isCivilian;
	private bool checker;
	private GameObject fHelp;
	private GameObject mHelp;
	private GameObject breath;

	void Start () {
		fHelp = GameObject.Find ("Sounds/FHelp");
		mHelp = GameObject.Find ("Sounds/MHelp");
		breath = GameObject.Find ("Sounds/Breath");
		checker = true;
	}

	void Update () {
		// Clearing checker means Alert fires only once per object, even though bulletFired may
		// stay true.
		if (GameConstant.bulletFired && checker) {
			checker = false;
			Alert ();
		}
	}

	public void Alert(){
		if (isCivilian) {
			for (int i = 0; i < transform.childCount; i++) {
				if (transform.GetChild (i).GetComponent<CivilianAI> ().isDead == false) {
					transform.GetChild (i).GetComponent<CivilianAI> ().Run ();
				}
			}

			StartCoroutine (playSound (0.5f));

		} else {
			for (int i = 0; i < transform.childCount; i++) {
				if (transform.GetChild (i).GetComponent<CharacterDamage> ().isDead == false) {
					transform.GetChild (i).GetComponent<AI> ().Alert();
				}
			}

		}
	}

	IEnumerator playSound(float w){
		yield return new WaitForSeconds (w);

		// With int arguments, Random.Range excludes the upper bound, so rand is 0 or 1 with even
		// odds.
		int rand = Random.Range (0, 2);

		if (rand == 0) {
			fHelp.GetComponent<AudioSource> ().Play ();
		} else {
			mHelp.GetComponent<AudioSource> ().Play ();
		}

		yield return new WaitForSeconds (3f);
		breath.GetComponent<AudioSource> ().Play ();
	}
}
