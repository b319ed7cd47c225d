// Stand-in for the first-person-shooter kit and its characters: the fields and calls that src/
// uses. Aiming, shooting and damage are reported through these fields.
using System;
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints;
}

public class WeaponBehavior : MonoBehaviour {
	public int bulletsLeft;
	public int ammo;
	public int bulletsPerClip;
	public int bulletsReloaded;
	public int maxAmmo;
	public float fireRate;
	public float zoomFOV;
}

public class CharacterDamage : MonoBehaviour {
	public bool isDead;
}

public class AI : MonoBehaviour {

	public void Alert () {
		Console.WriteLine (gameObject.name + " is alerted");
	}
}

public class CivilianAI : MonoBehaviour {
	public bool isDead;

	public void Run () {
		Console.WriteLine (gameObject.name + " runs");
	}
}
