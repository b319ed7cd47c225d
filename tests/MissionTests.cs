/*
 * Tests for a mission: the briefing, the running timer, health, bullets, pausing, and each way a
 * mission ends in the summary scene 5. Values are forced mid-mission with "set", which reaches
 * GameConstant or a script's public field, then frames are run so the game reacts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests {

	[Fact]
	public void MissionPlay () {
		// The two OnClickSelect presses go to whichever script declares that handler in each scene
		// reached; the last one ends at the mission briefing.
		Start ("wait 1", "OnCloseAd", "OnClickPlay", "OnClickSelect", "OnClickSelect");
		Assert.Equal ("MISSION 1", Text ("missionNo"));
		Assert.Equal ("0/1", Text ("killsText"));
		// Time scale 0 makes deltaTime 0, so the timer still reads 60 after "wait 1".
		Assert.Equal (0f, Time.timeScale);
		Assert.False (GameObject.Find ("MenuSound").GetComponent<AudioSource> ().isPlaying);
		Do ("wait 1");
		Assert.Equal (60f, GameConstant.timer);
		Do ("OnClickOK", "wait 1");
		GamePlay gamePlay = Script<GamePlay> ();
		Assert.True (gamePlay.player.activeSelf);
		Assert.Equal (gamePlay.positionManager.transform.GetChild (0).position, gamePlay.player.transform.position);
		Assert.True (Shown ("levelManager 0"));
		Assert.True (Shown ("activeGun 0"));
		// After OnClickOK, 50 frames of 0.02 seconds take the timer from 60 to about 59.
		Assert.InRange (GameConstant.timer, 58.9f, 59.1f);
		Assert.Equal ("x 3", Text ("remaningBullets"));
		Assert.Equal (1f, gamePlay.sniperScript.fireRate);
		Assert.Equal (7f, gamePlay.sniperScript.zoomFOV);
		Do ("set hitPoints=100", "set bulletsLeft=0", "wait 0.1");
		// 100 of the 200 hit points that Build gives the player equals a fill of 0.5.
		Assert.Equal (0.5f, gamePlay.lifeImage.fillAmount);
		Assert.True (Shown ("unlimitedBulletsButton"));
		Do ("onClickSensitivity");
		Assert.Equal ("2 x", Text ("sensitivitytext"));
		Do ("OnClickPause", "wait 2");
		Assert.True (Shown ("pauseScreen"));
		// Two seconds while paused leave the timer where it was, so pausing stops it.
		Assert.InRange (GameConstant.timer, 58.8f, 59.1f);
		// With killsCount at 0, the mission is expected to end as cleared, reaching scene 5 and
		// raising Level from 0 to 1.
		Do ("OnClickResume", "set killsCount=0", "wait 4");
		Assert.Equal (5, Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}

	[Theory]
	[InlineData ("wait 60", "timesUp")]
	[InlineData ("set hitPoints=0", "dead")]
	[InlineData ("set TargetEscaped=true", "targetEscaped")]
	[InlineData ("set killGoodCivilian=true", "killCivilian")]
	public void EachFailureReachesTheSummaryWithItsPanel (string cause, string panel) {
		Start (toMission);
		Do (cause, "wait 4");
		Assert.Equal (5, Scene);
		Assert.True (Shown ("gameOverScreen"));
		Assert.True (Shown (panel));
		Assert.False (Shown ("levelClear"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void DeathOutranksOtherCauses () {
		Start (toMission);
		// With all three causes set at once, only the death panel is expected.
		Do ("set TargetEscaped=true", "set killsCount=0", "set hitPoints=0", "wait 4");
		Assert.True (Shown ("dead"));
		Assert.False (Shown ("targetEscaped"));
		Assert.False (Shown ("levelClear"));
	}

	[Fact]
	public void OnlyClearingTheHighestUnlockedMissionUnlocksTheNext () {
		Start (toMenu);
		// Replaying mission 1 while mission 2 is the highest unlocked leaves Level at 2. The next
		// mission is then the highest unlocked, so clearing it raises Level to 3.
		PlayerPrefs.SetInt ("Level", 2);
		PlayerPrefs.SetInt ("LevelSelected", 1);
		Do ("OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK");
		Clear ("30");
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Do ("onClickNext", "OnClickOK");
		Clear ("30");
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void UnlimitedBulletsAndTheSelectedGun () {
		Start (toMenu);
		PlayerPrefs.SetInt ("UnLimitedBullets", 1);
		PlayerPrefs.SetInt ("Gun3", 1);
		PlayerPrefs.SetInt ("GunSelected", 3);
		Do ("OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK", "set bulletsLeft=0", "wait 0.1");
		GamePlay gamePlay = Script<GamePlay> ();
		Assert.Equal ("x ∞", Text ("remaningBullets"));
		Assert.False (Shown ("unlimitedBulletsButton"));
		Assert.Equal (9999, gamePlay.sniperScript.maxAmmo);
		Assert.True (Shown ("activeGun 3"));
		// Gun 3 is expected to fire at 0.5 with a zoom of 5, against gun 0's 1 and 7 in
		// MissionPlay.
		Assert.Equal (0.5f, gamePlay.sniperScript.fireRate);
		Assert.Equal (5f, gamePlay.sniperScript.zoomFOV);
	}

	[Fact]
	public void RestartAndMainMenu () {
		Start (toMission);
		Do ("wait 5", "OnClickRestart");
		Assert.Equal (4, Scene);
		Assert.True (Shown ("missionScreen"));
		Assert.Equal (60f, GameConstant.timer);
		Do ("OnClickOK", "OnClickMainMenu");
		Assert.Equal (1, Scene);
		// Going to the main menu must restore a time scale of 1 and resume the menu music.
		Assert.Equal (1f, Time.timeScale);
		Assert.True (GameObject.Find ("MenuSound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void FirstShotAlertsLivingCiviliansAndEnemiesOnce () {
		Start (toMission);
		// Dead characters are marked before the shot, so only the living ones should react.
		GameObject.Find ("Civilian 0").GetComponent<CivilianAI> ().isDead = true;
		GameObject.Find ("Enemy 1").GetComponent<CharacterDamage> ().isDead = true;
		Do ("set bulletFired=true", "wait 1");
		Assert.True (Printed ("Civilian 1 runs"));
		Assert.True (Printed ("Civilian 2 runs"));
		Assert.False (Printed ("Civilian 0 runs"));
		Assert.True (Printed ("Enemy 0 is alerted"));
		Assert.False (Printed ("Enemy 1 is alerted"));
		// Exactly one of the two help sounds is expected to play.
		Assert.NotEqual (GameObject.Find ("FHelp").GetComponent<AudioSource> ().isPlaying, GameObject.Find ("MHelp").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GameObject.Find ("Breath").GetComponent<AudioSource> ().isPlaying);
		Do ("wait 3");
		Assert.True (GameObject.Find ("Breath").GetComponent<AudioSource> ().isPlaying);
		// Clearing the captured output makes the last check see only what the final second
		// printed: no second round of running.
		output.GetStringBuilder ().Clear ();
		Do ("wait 1");
		Assert.False (Printed ("runs"));
	}
}
