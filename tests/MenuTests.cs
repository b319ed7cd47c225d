/*
 * Tests for the main menu scene. Each test starts a run at the menu, presses handlers or waits,
 * then checks saved values, shown objects, texts and printed lines. The "wait" arguments count in
 * seconds of 0.02-second frames, as in Game.Command.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests {

	[Fact]
	public void MainMenu () {
		Start (toMenu);
		Assert.Equal (40000, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.True (FB.IsInitialized);
		Assert.True (Printed ("Facebook: app activated"));
		Assert.True (Printed ("Notification 1 \"Agent! Eliminate the Targets!!!\" every 86400 seconds"));
		Do ("onClickSettings");
		Assert.True (Shown ("settingScreen"));
		// The settings screen must be closed first, because onClickBack is refused while
		// settingScreen is hidden.
		Do ("onClickBack", "onClickMoreGames", "onClickFacebook", "onClickTweeter");
		Assert.False (Shown ("settingScreen"));
		Assert.True (Printed ("Opens market://search?q=pub:Example+Studio"));
		Assert.True (Printed ("Opens https://social.example/example-studio-game/"));
		// The expected address includes a trailing newline character.
		Assert.True (Printed ("Opens https://social.example/example-studio\n"));
		Do ("OnClickPlay");
		Assert.Equal (2, Scene);
		Do ("OnClickBack", "onClickExit");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void StartingRewardIsGivenOnce () {
		Start (toMenu);
		// Leaving the store starts the menu again; cash staying at 40000 shows the starting grant
		// is paid only once.
		Do ("onClickStore", "onClickBack");
		Assert.Equal (1, Scene);
		Assert.Equal (40000, PlayerPrefs.GetInt ("CurrentCash"));
	}

	[Fact]
	public void SensitivityCyclesAndSoundToggles () {
		Start (toMenu);
		Assert.Equal ("1 x", Text ("sensitivitytext"));
		Do ("onClickSensitivity");
		Assert.Equal ("2 x", Text ("sensitivitytext"));
		Do ("onClickSensitivity");
		Assert.Equal ("3 x", Text ("sensitivitytext"));
		// The third setting saves 0.15, and a fourth click wraps back to "1 x".
		Assert.Equal (0.15f, PlayerPrefs.GetFloat ("Sensitivity"));
		Do ("onClickSensitivity");
		Assert.Equal ("1 x", Text ("sensitivitytext"));

		Assert.False (Shown ("cross"));
		Do ("onClickSound");
		Assert.True (Shown ("cross"));
		Assert.Equal (0f, AudioListener.volume);
		Do ("onClickSound");
		Assert.False (Shown ("cross"));
		Assert.Equal (1f, AudioListener.volume);
	}

	[Fact]
	public void RewardedVideoPaysOrSaysSorry () {
		Start (toMenu);
		Do ("onClickRewardedVideo", "wait 0.1");
		// 40000 + 15050 = 55050: the ad stub plays a fetched video to its end and reports it
		// completed.
		Assert.Equal (55050, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.Equal ("Congrats!", Text ("title"));
		Assert.Equal ("You Have Successfully Earned: 15050 Coins.", Text ("message"));
		Do ("CloseReward");
		// With no fetched video left, the stub's availability check reports none, so the reward
		// message reads "Sorry!" and cash stays unchanged.
		AdsManagerKG.rewardedVideoReady = false;
		Do ("onClickRewardedVideo", "wait 0.1");
		Assert.Equal ("Sorry!", Text ("title"));
		Assert.Equal (55050, PlayerPrefs.GetInt ("CurrentCash"));
	}

	[Fact]
	public void RemoveAdsButtonsHideOnceAdsArePaidFor () {
		Start (toMenu);
		Assert.True (Shown ("removeAds"));
		PlayerPrefs.SetInt ("Ads", 1);
		// The five frames of "wait 0.1" are expected to hide both buttons without any scene
		// reload.
		Do ("wait 0.1");
		Assert.False (Shown ("removeAds"));
		Assert.False (Shown ("restore"));
	}

	[Fact]
	public void CrossPromotionIconFollowsClicksAndWraps () {
		Start (toMenu);
		OtherGames otherGames = Script<OtherGames> ();
		Image icon = otherGames.transform.GetChild (0).GetComponent<Image> ();
		Assert.Same (otherGames.otherGamesData [0].icon, icon.sprite);
		Do ("otherGames");
		Assert.True (Printed ("Opens " + otherGames.otherGamesData [0].link));
		Assert.Same (otherGames.otherGamesData [1].icon, icon.sprite);
		// Three clicks over the three entries Build supplies bring the index back to 0.
		Do ("otherGames", "otherGames");
		Assert.Equal (0, PlayerPrefs.GetInt ("OtherGames"));
		Assert.Same (otherGames.otherGamesData [0].icon, icon.sprite);
	}
}
