using System;
using System.IO;
using System.Reflection;
using AppodealAds.Unity.Api;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, since the stand-ins' state is static.
public class AdmobCuyTests
{
	readonly StringWriter console = new StringWriter ();
	readonly GameGlobals globals = new GameGlobals { achievements = new Achievements { lblMainMenuTotalCoins = new Text () } };
	readonly AdmobCuy ads = new AdmobCuy { FreeCoins = new Button () };

	public AdmobCuyTests ()
	{
		Console.SetOut (console);
		// Process-wide, so a no-fill set by an earlier fact would otherwise carry over.
		Environment.SetEnvironmentVariable ("ADMOB_NO_FILL", null);
		UnloadAppodeal ();
		PlayerPrefs.SetInt ("totalCoins", 250);
		globals.Awake ();
		ads.Awake ();
		ads.SendMessage ("Start");
	}

	static void UnloadAppodeal ()
	{
		// initialize only adds bits to the private loaded field and nothing clears it, so
		// reflection zeroes it between facts.
		typeof (Appodeal).GetField ("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, 0);
	}

	string Printed ()
	{
		string printed = console.ToString ();
		// Emptying the buffer makes each check see only what was printed since the last one.
		console.GetStringBuilder ().Clear ();
		return printed;
	}

	string Coins => globals.achievements.lblMainMenuTotalCoins.text;

	[Fact]
	public void StartLoadsBothNetworksAndReqAllAdsShowsFreeCoinsAgain ()
	{
		Assert.True (Appodeal.isLoaded (Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO));
		Assert.True (RewardBasedVideoAd.Instance.IsLoaded ());
		// Hidden first so that ReqAllAds showing it again can be seen.
		ads.FreeCoins.gameObject.SetActive (false);
		ads.ReqAllAds ();
		Assert.True (ads.FreeCoins.gameObject.activeSelf);
	}

	[Fact]
	public void FreeCoinsAlternatesAdMobAndAppodealAndPaysEach ()
	{
		ads.ShowRewarded ();
		Assert.Equal ("AdMob rewarded video shown", Printed ().Trim ());
		RewardBasedVideoAd.Instance.WatchToEnd ();
		Assert.Equal ("350", Coins);

		ads.ShowRewarded ();
		Assert.Contains ("Appodeal rewarded video shown", Printed ());
		Assert.Equal ("400", Coins);
		Assert.False (ads.FreeCoins.gameObject.activeSelf);

		// Showing used up the AdMob video, so it must be requested again.
		ads.ReqAllAds ();
		ads.ShowRewarded ();
		Assert.Equal ("AdMob rewarded video shown", Printed ().Trim ());
	}

	[Fact]
	public void ApoRewardedShowsAppodealAlone ()
	{
		ads.apoRewarded ();
		Assert.StartsWith ("Appodeal rewarded video shown", Printed ());
		Assert.Equal ("300", Coins);
		Assert.True (ads.FreeCoins.gameObject.activeSelf);
	}

	[Fact]
	public void InterstitialsAlternateAndApoInterShowsAppodeal ()
	{
		ads.ShowInterstitial ();
		Assert.Equal ("AdMob interstitial shown", Printed ().Trim ());
		ads.ShowInterstitial ();
		Assert.Equal ("Appodeal interstitial shown", Printed ().Trim ());
		ads.apoInter ();
		Assert.Equal ("Appodeal interstitial shown", Printed ().Trim ());
	}

	[Fact]
	public void TopBannerFallsBackToAppodealAndHideBannerHidesBoth ()
	{
		ads.ShowBanner ();
		Assert.Equal ("AdMob banner SmartBanner Top shown", Printed ().Trim ());
		ads.HideBanner ();
		Assert.Equal ("AdMob banner SmartBanner Top hidden\nAppodeal banner hidden", Printed ().Trim ());

		// The next banner request now fails, which is expected to destroy the AdMob banner and
		// show Appodeal's top one instead.
		Environment.SetEnvironmentVariable ("ADMOB_NO_FILL", "1");
		ads.ShowBanner ();
		Assert.Equal ("AdMob banner SmartBanner Top destroyed\nAppodeal top banner shown", Printed ().Trim ());
	}

	[Fact]
	public void OtherBannersAndKillBanRecHidesOnlyTheNewest ()
	{
		// With no rectangle banner yet, this is expected to print nothing.
		ads.KillBanRec ();
		ads.BanBottom ();
		Assert.Equal ("AdMob banner SmartBanner Bottom shown", Printed ().Trim ());
		ads.BanRec ();
		ads.KillBanRec ();
		Assert.Equal ("AdMob banner SmartBanner Bottom destroyed\nAdMob banner MediumRectangle Top shown\nAdMob banner MediumRectangle Top hidden", Printed ().Trim ());
	}

	[Fact]
	public void NothingLoadedShowsNothingNotEvenTheAppodealFallback ()
	{
		Environment.SetEnvironmentVariable ("ADMOB_NO_FILL", "1");
		ads.ReqAllAds ();
		UnloadAppodeal ();
		ads.ShowRewarded ();
		ads.ShowRewarded ();
		ads.ShowInterstitial ();
		ads.ShowInterstitial ();
		ads.apoRewarded ();
		ads.apoInter ();
		ads.ShowBanner ();
		Assert.Equal ("", Printed ());
		Assert.Null (Coins);
		Assert.True (ads.FreeCoins.gameObject.activeSelf);
	}
}
