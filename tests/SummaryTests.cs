/*
 * Plays missions to their end and checks the summary: stars, score, coins, the rate-us prompt, the
 * rewarded video and the ways onward. Clear sets the time left and zero kills remaining. Setting
 * hitPoints=0 and waiting instead leads to the screen with the rewarded video button.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SummaryTests {

	/// <summary>
	/// Reads which of the five star objects, stars 0 to 4, are on screen. In these tests the shown
	/// ones fill from index 2 upward.
	/// </summary>
	static bool[] StarsShown () {
		bool[] shown = new bool[5];
		for (int i = 0; i < 5; i++) {
			shown [i] = Shown ("stars " + i);
		}
		return shown;
	}

	[Fact]
	public void SummaryAfterAClear () {
		Start (toMission);
		Do ("wait 20", "set killsCount=0", "wait 4");
		Assert.True (Shown ("levelClear"));
		Assert.True (Shown ("missionScreen"));
		Assert.Equal (new[] { false, false, true, true, true }, StarsShown ());
		// Coins rise by the win text: 40000 + 24300 = 64300.
		Assert.Equal ("24300", Text ("winText"));
		Assert.Equal (64300, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.Equal ("x 64300", Text ("currentCash"));
		Do ("onClickMoreGames");
		Assert.True (Printed ("Opens market://search?q=pub:Privevio+Games"));
		Do ("onClickStore");
		Assert.Equal (6, Scene);
		Do ("onClickBack", "onClickSelectLevel");
		Assert.Equal (2, Scene);
		Assert.True (GameObject.Find ("MenuSound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void StarsByTimeLeftWithTheBestKept () {
		Start (toMission);
		// 15 seconds left gives two stars, 25 gives three and 10.5 gives one, while stars0 keeps
		// the best result, 3.
		Clear ("15");
		Assert.Equal (new[] { false, false, true, true, false }, StarsShown ());
		Assert.Equal (2, PlayerPrefs.GetInt ("stars0"));
		Do ("onClickReStart", "OnClickOK");
		Clear ("25");
		Assert.Equal (3, PlayerPrefs.GetInt ("stars0"));
		Do ("onClickReStart", "OnClickOK");
		Clear ("10.5");
		Assert.Equal (new[] { false, false, true, false, false }, StarsShown ());
		Assert.Equal ("17400", Text ("winText"));
		Assert.Equal (3, PlayerPrefs.GetInt ("stars0"));
	}

	[Fact]
	public void ScoreCountsHeadshots () {
		Start (toMenu);
		PlayerPrefs.SetInt ("Level", 4);
		PlayerPrefs.SetInt ("LevelSelected", 4);
		Do ("OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK", "set headshots=2");
		Clear ("30");
		// Two headshots at 1250 each add 2500, so the total is 83500 + 2500 = 86000, all of it
		// added to the starting 40000.
		Assert.Equal ("83500", Text ("winText"));
		Assert.Equal ("2 x 1250", Text ("headshotXText"));
		Assert.Equal ("86000", Text ("totalText"));
		Assert.Equal (40000 + 86000, PlayerPrefs.GetInt ("CurrentCash"));
	}

	[Fact]
	public void RateUsPromptComesBackAfterLaterAndEndsWithYes () {
		// The prompt first shows on the second clear. After Later it returns on the third clear
		// that follows, and after Yes it stays away.
		Start (toMission);
		Clear ("30");
		Assert.False (Shown ("rateUsScreen"));
		Do ("onClickReStart", "OnClickOK");
		Clear ("30");
		Assert.True (Shown ("rateUsScreen"));
		Do ("onClickRateUsLater");
		for (int clear = 1; clear <= 3; clear++) {
			Do ("onClickReStart", "OnClickOK");
			Clear ("30");
			Assert.Equal (clear == 3, Shown ("rateUsScreen"));
		}
		Do ("onClickRateUsYes");
		Assert.True (Printed ("Opens market://details?id=com.zalrato.sniper.assassin.world.war.android"));
		Do ("onClickReStart", "OnClickOK");
		Clear ("30");
		Assert.False (Shown ("rateUsScreen"));
	}

	[Fact]
	public void RewardedVideoBonusOrSorry () {
		Start (toMenu);
		PlayerPrefs.SetInt ("Level", 2);
		PlayerPrefs.SetInt ("LevelSelected", 2);
		Do ("OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK", "set hitPoints=0", "wait 4");
		Do ("onClickRewardedVideo", "wait 0.1");
		// The reward adds 7500 + 12000 x 3 = 43500 coins to the 40000 start, matching the message.
		// Once taken, the button hides, and with no video ready the command shows Sorry.
		Assert.Equal (40000 + 7500 + 12000 * 3, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.Equal ("You have successfully earned: 43500 Coins.", Text ("message"));
		Do ("CloseReward");
		Assert.False (Shown ("rewardedVideoButton"));
		Do ("onClickReStart", "OnClickOK", "set hitPoints=0", "wait 4");
		AdsManagerKG.rewardedVideoReady = false;
		Do ("onClickRewardedVideo");
		Assert.Equal ("Sorry!", Text ("title"));
	}

	[Fact]
	public void NextMissionMainMenuAndTheLastMission () {
		Start (toMission);
		Clear ("30");
		// After mission 1 is cleared, onClickNext opens scene 4 for mission 2.
		Do ("onClickNext");
		Assert.Equal (4, Scene);
		Assert.Equal ("MISSION 2", Text ("missionNo"));
		Do ("OnClickOK", "set hitPoints=0", "wait 4", "onClickMainMenu");
		Assert.Equal (1, Scene);

		Start (toMenu);
		// Index 19 is mission 20, the last, so clearing it shows the all-clear screen and Level
		// ends at 20.
		PlayerPrefs.SetInt ("Level", 19);
		PlayerPrefs.SetInt ("LevelSelected", 19);
		Do ("OnClickPlay", "OnClickSelect", "OnClickSelect", "OnClickOK");
		Clear ("30");
		Assert.True (Shown ("allLevelClear"));
		Assert.False (Shown ("levelClear"));
		Assert.Equal (20, PlayerPrefs.GetInt ("Level"));
	}
}
