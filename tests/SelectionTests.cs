/*
 * Walks the mission and gun selection screens through Play's command strings and checks the named
 * objects, game constants, preferences and printed lines each step leaves. Every test begins with
 * Start(toMenu), so it reaches the menu from a fresh game first. Preferences set between Start and
 * OnClickPlay are already in place when the selection screen opens. Scene numbers mark the flow: 2
 * is mission selection, 3 follows selecting a mission, 4 follows selecting a gun, 6 is the store,
 * and two back presses return to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SelectionTests {

	[Fact]
	public void MissionSelection () {
		Start (toMenu);
		Do ("OnClickPlay");
		Assert.Equal ("MISSION # 1", Text ("levelNo"));
		Assert.StartsWith ("Find 1 secret agent", Text ("missionDetail"));
		Assert.Equal (60f, GameConstant.timer);
		Assert.Equal (3, GameConstant.BuletsGiven);
		Assert.True (Shown ("Levels 0"));
		Assert.False (Shown ("prevButton"));
		Assert.True (Shown ("recommendedGun 0"));
		Assert.Equal ("VSK-94", Text ("recommendedGunName"));
		Do ("OnClickBuy");
		Assert.True (Shown ("confirmationScreen"));
		Assert.False (Shown ("Levels"));
		// OnClickBuyNo dismisses the confirmation before OnClickNext moves to mission 2, which is
		// locked at a fresh start.
		Do ("OnClickBuyNo", "OnClickNext");
		Assert.False (Shown ("confirmationScreen"));
		Assert.Equal ("MISSION # 2", Text ("levelNo"));
		Assert.True (Shown ("lockImage"));
		Assert.False (Shown ("selectButton"));
		// Mission 1 is the first entry on screen, yet selecting it sets SelectedLevel to 1.
		Do ("OnClickPrevious", "OnClickSelect");
		Assert.Equal (3, Scene);
		Assert.Equal (1, GameConstant.SelectedLevel);
		Do ("OnClickBack", "OnClickBack");
		Assert.Equal (1, Scene);
	}

	[Fact]
	public void AHiddenButtonCannotBePressed () {
		Start (toMenu);
		// On mission 1 the previous arrow is hidden, so the command only prints a message and the
		// screen stays put. The same holds for select on locked mission 2, which leaves scene 2
		// and SelectedLevel at 0.
		Do ("OnClickPlay", "OnClickPrevious");
		Assert.True (Printed ("No button OnClickPrevious on the screen."));
		Assert.Equal ("MISSION # 1", Text ("levelNo"));
		Do ("OnClickNext", "OnClickSelect");
		Assert.True (Printed ("No button OnClickSelect on the screen."));
		Assert.Equal (2, Scene);
		Assert.Equal (0, GameConstant.SelectedLevel);
	}

	[Fact]
	public void MissionsAboveTheUnlockedOneAreLocked () {
		Start (toMenu);
		// LevelSelected counts from zero, so 3 opens mission 4, whose timer, kills and bullets
		// follow. With Level 4, index 4 (mission 5) is open and index 5 (mission 6) is locked.
		PlayerPrefs.SetInt ("Level", 4);
		PlayerPrefs.SetInt ("LevelSelected", 3);
		Do ("OnClickPlay");
		Assert.Equal (45f, GameConstant.timer);
		Assert.Equal (2, GameConstant.killsCount);
		Assert.Equal (4, GameConstant.BuletsGiven);
		Assert.Equal ("Dragunov SVU", Text ("recommendedGunName"));
		Assert.False (Shown ("recommendedGun 0"));
		Do ("OnClickNext");
		Assert.True (Shown ("selectButton"));
		Assert.False (Shown ("lockImage"));
		Do ("OnClickNext");
		Assert.False (Shown ("selectButton"));
		Assert.True (Shown ("lockImage"));
	}

	[Fact]
	public void ArrowsHideAtTheLastMission () {
		Start (toMenu);
		// Index 18 is mission 19, so one Next reaches mission 20, the last, where the next arrow
		// hides.
		PlayerPrefs.SetInt ("LevelSelected", 18);
		Do ("OnClickPlay", "OnClickNext");
		Assert.Equal ("MISSION # 20", Text ("levelNo"));
		Assert.False (Shown ("nextButton"));
		Assert.True (Shown ("prevButton"));
		Assert.Equal ("Gewehr 98", Text ("recommendedGunName"));
		Do ("OnClickPrevious");
		Assert.True (Shown ("nextButton"));
	}

	[Fact]
	public void SelectingAMissionLogsThatMission () {
		Start (toMenu);
		// Index 2 is mission 3, so both the log line and SelectedLevel read 3.
		PlayerPrefs.SetInt ("Level", 2);
		PlayerPrefs.SetInt ("LevelSelected", 2);
		Do ("OnClickPlay", "OnClickSelect");
		Assert.True (Printed ("Analytics: Levels / Pressed Button / Level 3 / 3"));
		Assert.Equal (3, GameConstant.SelectedLevel);
	}

	[Fact]
	public void StoreReturnsToTheSceneThatOpenedIt () {
		Start (toMenu);
		// The store's back command returns to whichever scene opened it: 2 from mission selection,
		// 3 once a mission is selected.
		Do ("OnClickPlay", "OnClickStore");
		Assert.Equal (6, Scene);
		Assert.Equal ("x 40000", Text ("currentCash"));
		Do ("onClickBack");
		Assert.Equal (2, Scene);
		Do ("OnClickSelect", "OnClickStore", "onClickBack");
		Assert.Equal (3, Scene);
	}

	[Fact]
	public void GunSelection () {
		Start (toMenu);
		Do ("OnClickPlay", "OnClickSelect");
		Assert.Equal ("VSK-94", Text ("sniperName"));
		Assert.Equal ("0", Text ("gunPrice"));
		// Each stat bar is the second child of its stat object, and its fill amount is compared
		// exactly.
		Assert.Equal (0.2f, GameObject.Find ("Fire Rate").transform.GetChild (1).GetComponent<Image> ().fillAmount);
		Assert.Equal (0.3f, GameObject.Find ("Zoom").transform.GetChild (1).GetComponent<Image> ().fillAmount);
		Assert.True (Shown ("selectButton"));
		Assert.False (Shown ("buyButton"));
		Assert.True (Shown ("recommendedGun 0"));
		Do ("OnClickNext");
		Assert.Equal ("Dragunov SVU", Text ("sniperName"));
		Assert.Equal ("300000", Text ("gunPrice"));
		Assert.True (Shown ("buyButton"));
		Assert.True (Shown ("lockImage"));
		Assert.True (Shown ("priceDetail"));
		// Gun 1 costs 300000 against the 40000 start, so buying shows the insufficient cash notice
		// and leaves both cash and Gun1 unchanged.
		Do ("OnClickBuy", "OnClickBuyYes");
		Assert.True (Shown ("insufficientCash"));
		Assert.Equal (40000, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun1"));
		Do ("OnClickInsufficientOK", "OnClickPrevious", "OnClickSelect");
		Assert.True (Printed ("Analytics: Guns / Pressed Button / Selected Gun 0 / 1"));
		Assert.Equal (4, Scene);
	}

	[Fact]
	public void BuyingAGunWithEnoughCoins () {
		Start (toMenu);
		// With 500000 coins, buying gun 1 for 300000 leaves 200000 and makes the gun selectable.
		PlayerPrefs.SetInt ("CurrentCash", 500000);
		PlayerPrefs.SetInt ("GunSelected", 1);
		Do ("OnClickPlay", "OnClickSelect", "OnClickBuy", "OnClickBuyYes");
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun1"));
		Assert.Equal (200000, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.Equal ("x 200000", Text ("currentCash"));
		Assert.True (Shown ("selectButton"));
		Assert.True (Shown ("Guns"));
		Assert.False (Shown ("insufficientCash"));
		// Four Next presses from gun 1 reach the last gun, where the next arrow hides.
		Do ("OnClickNext", "OnClickNext", "OnClickNext", "OnClickNext");
		Assert.False (Shown ("nextButton"));
	}

	[Fact]
	public void GunPreviewSpinsUntilDragged () {
		Start (toMenu);
		// After a second of spinning the preview faces about y = -180. A touch stops the spin, so
		// a wait no longer turns it, and each 10-unit touch then turns it 15 degrees lower,
		// compared to three decimals.
		Do ("OnClickPlay", "OnClickSelect", "wait 1");
		Transform gun = GameObject.Find ("Guns 0").transform;
		Assert.InRange (gun.eulerAngles.y, -180.1f, -179.9f);
		Do ("touch 10");
		float turned = gun.eulerAngles.y;
		Do ("wait 1");
		Assert.Equal (turned, gun.eulerAngles.y);
		Do ("touch 10");
		Assert.Equal (turned - 15, gun.eulerAngles.y, 3);
	}
}
