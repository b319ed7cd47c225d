// Stand-in for the game's ad manager over its ad networks: each call prints what the networks
// would do. A fetched rewarded video is played to its end when shown.
using System;

public static class AdsManagerKG {

	public static bool rewardedVideoAvailability;
	public static bool rewardedVideoCallBackReturned;
	public static bool rewardedVideoCompleted;
	/// <summary>
	/// A fetched rewarded video waits to be shown.
	/// </summary>
	public static bool rewardedVideoReady;

	public static void ShowBanner () {
		Console.WriteLine ("Ads: banner shown");
	}

	public static void HideBanner () {
		Console.WriteLine ("Ads: banner hidden");
	}

	public static void FetchStaticInterstitial () {
		Console.WriteLine ("Ads: interstitial fetched");
	}

	public static void ShowStaticInterstitial () {
		Console.WriteLine ("Ads: interstitial shown");
	}

	public static void FetchVideoInterstitial () {
		Console.WriteLine ("Ads: video interstitial fetched");
	}

	public static void ShowVideoInterstitial () {
		Console.WriteLine ("Ads: video interstitial shown");
	}

	public static void FetchRewardedVideoInterstitial () {
		Console.WriteLine ("Ads: rewarded video fetched");
		rewardedVideoReady = true;
		rewardedVideoCallBackReturned = false;
	}

	public static void CheckRewardedVideoInterstitialAvailablity () {
		rewardedVideoAvailability = rewardedVideoReady;
	}

	public static void ShowRewardedVideoInterstitial () {
		Console.WriteLine ("Ads: rewarded video played to the end");
		rewardedVideoReady = false;
		rewardedVideoCallBackReturned = true;
		rewardedVideoCompleted = true;
	}
}
