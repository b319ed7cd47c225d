/*
 * Checks the game's start: after a second the intro movie plays and the promotion panel appears,
 * and each of its buttons logs an analytics line and leads to the menu in scene 1. The panel is
 * skipped when the Ads preference is 1 or the promoted package counts as installed.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StartupTests {

	[Fact]
	public void IntroMovieMusicAndPromotionPanel () {
		Start ("wait 1");
		Assert.True (Printed ("Movie: zalrato.mp4"));
		Assert.True (Printed ("Analytics: Zombie Slayer Ad / Displayed / at Privevio Games / 1"));
		Assert.True (Shown ("localAd"));
		Do ("OnClickInstall");
		Assert.Equal (1, Scene);
		Assert.True (Printed ("Opens market://details?id=com.zalrato.us.army.zombie.slayer.android"));
		Assert.True (GameObject.Find ("MenuSound").GetComponent<AudioSource> ().isPlaying);
	}

	[Theory]
	[InlineData ("OnClickAd", "Clicked Ad")]
	[InlineData ("OnCloseAd", "Clicked Later")]
	public void EachPanelButtonLogsAndGoesToTheMenu (string button, string action) {
		Start ("wait 1", button);
		Assert.True (Printed ("Zombie Slayer Ad / " + action));
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void PanelSkippedWhenAdsAreOffOrThePromotedAppIsInstalled () {
		Start ();
		PlayerPrefs.SetInt ("Ads", 1);
		Do ("wait 1");
		Assert.Equal (1, Scene);
		Assert.False (Printed ("Displayed"));

		// Calling Start again replaces the printed output, so this check sees only its own run.
		Start ();
		AndroidJavaObject.installedPackages.Add ("com.zalrato.us.army.zombie.slayer.android");
		Do ("wait 1");
		Assert.Equal (1, Scene);
		Assert.False (Printed ("Displayed"));
	}
}
