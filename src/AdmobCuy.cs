/*
 * Runs in-game ads from two SDKs, AdMob and Appodeal, through one scene object reached via the
 * static Instance. Start initialises Appodeal and loads an AdMob interstitial and rewarded video.
 * The show methods then alternate between the two networks using a per-format call counter. AdMob
 * banners can fall back to an Appodeal top banner, and both reward paths add coins to the
 * "totalCoins" PlayerPrefs entry.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;

public class AdmobCuy : MonoBehaviour, IRewardedVideoAdListener
{

	/// <summary>
	/// Assigned in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static AdmobCuy Instance;
	/// <summary>
	/// Hidden when an Appodeal rewarded video is shown and made visible again by ReqAllAds.
	/// </summary>
	public Button FreeCoins;
	BannerView bannerView;
	// создание межстраничного объявления
	private InterstitialAd interstitial;
	// создание объявления с вознаграждением
	private RewardBasedVideoAd rewardBasedVideo;
	// необходимо проверить показуху так как возможно будет повторять действие более одного раза
	private int timesTriedToShowInterstitial = 0;
	/// <summary>
	/// Each call to ShowRewarded moves this through 1 then 2, and it is reset to 0 after the second
	/// call.
	/// </summary>
	private int tryShowReward = 0;

	private string appKey = "YOUR_APPODEAL_APP_KEY";
	private string bannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
	private string interstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private string rewardedId = "YOUR_ADMOB_REWARDED_UNIT_ID";

	private int admobCoins = 100;
	private int appodealCoins = 50;


	public void Awake (){

		Instance = this;
	}

	private void Start()
	{
		iniAppoDeal ();
		ReqAllAds ();
	}

	public void ReqAllAds()
	{
		// Start has already called iniAppoDeal, so on scene start Appodeal initialisation and
		// callback registration both run twice.
		iniAppoDeal ();
		FreeCoins.gameObject.SetActive (true);
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedId);
	}

	public void iniAppoDeal()
	{
		Appodeal.disableNetwork ("admob");
		Appodeal.disableLocationPermissionCheck();
		Appodeal.setTesting (true);
		Appodeal.initialize (appKey, Appodeal.INTERSTITIAL|Appodeal.BANNER|Appodeal.REWARDED_VIDEO);
		// Registers this object so the onRewardedVideo methods below receive Appodeal events.
		Appodeal.setRewardedVideoCallbacks (this);


	}

	// вызывается по клику на кнопку воспроизведения рекламы
	public void ShowRewarded()
	{
		tryShowReward++;
		//Вознагрождаем игрока за просмотр видео рекламы
		if(rewardBasedVideo.IsLoaded() && tryShowReward == 1)
		{
			rewardBasedVideo.Show();
			// Calls when the player has watched a rewarded video ad.
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		} 

		// Second tap: if Appodeal has a video, the button is hidden and Appodeal plays; otherwise
		// nothing is shown on this tap.
		if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) && tryShowReward == 2) {
			FreeCoins.gameObject.SetActive (false);
			Appodeal.show (Appodeal.REWARDED_VIDEO);

			tryShowReward = 0;
		}

		// Resets the counter even when Appodeal had nothing loaded, so the next tap goes back to
		// AdMob.
		if (tryShowReward >= 2) {
			tryShowReward = 0;
		}
	}

	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		// Adds admobCoins to the saved total, e.g. 250 saved becomes 350.
		PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins", 0) + admobCoins);

		GameGlobals.Instance.achievements.Reset ();
		// Reassigns the same value the field starts with.
		admobCoins = 100;
	}

	// вызывается по клику на кнопку воспроизведения рекламы видео
	public void apoRewarded()
	{
		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
			Appodeal.show (Appodeal.REWARDED_VIDEO);
		}
	}


	/// <summary>
	/// These Appodeal callbacks only write a log line; the reward is paid in
	/// onRewardedVideoFinished.
	/// </summary>
	public void onRewardedVideoLoaded() 
	{
		Debug.Log ("ADVERT SHOWING ON MAIN MENU");
	}
	public void onRewardedVideoFailedToLoad() 
	{
		Debug.Log ("ADVERT SHOWING ON MAIN MENU");
	}
	public void onRewardedVideoShown() 
	{
		Debug.Log ("ADVERT SHOWING ON MAIN MENU");
	}
	public void onRewardedVideoClosed(bool finished) 
	{
		Debug.Log ("ADVERT SHOWING ON MAIN MENU");
	}
	public void onRewardedVideoFinished(int amount, string name) 
	{
		// Appodeal pays appodealCoins, so 250 saved becomes 300.
		PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins", 0) + appodealCoins);

		GameGlobals.Instance.achievements.Reset ();
		appodealCoins = 50;
	}

	private void refreshScoreCoins()
	{
		// Writes the saved coin total to the main-menu label only when that label exists.
		if (GameGlobals.Instance.achievements.lblMainMenuTotalCoins != null) {
			GameGlobals.Instance.achievements.lblMainMenuTotalCoins.text = PlayerPrefs.GetInt ("totalCoins", 0).ToString ();
		}
	}

	/// <summary>
	/// Trace: call 1 sets the counter to 1 and shows AdMob if loaded; call 2 sets it to 2, shows
	/// Appodeal if loaded, then resets it to 0.
	/// </summary>
	public void ShowInterstitial()
	{
		timesTriedToShowInterstitial++;

		if(interstitial.IsLoaded() && timesTriedToShowInterstitial == 1){
			interstitial.Show();
		}

		if (Appodeal.isLoaded (Appodeal.INTERSTITIAL) && timesTriedToShowInterstitial == 2) {
			Appodeal.show (Appodeal.INTERSTITIAL);

			timesTriedToShowInterstitial = 0;
		}

		if (timesTriedToShowInterstitial >= 2) {
			timesTriedToShowInterstitial = 0;
		}

	}

	public void apoInter()
	{
		if (Appodeal.isLoaded (Appodeal.INTERSTITIAL)) {
			Appodeal.show (Appodeal.INTERSTITIAL);
		}
	}

	public void ShowBanner ()
	{
		// Destroying the previous banner keeps at most one AdMob banner alive.
		if (bannerView != null)
			bannerView.Destroy ();
		bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Top);
		bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Load the banner with the request.
		bannerView.LoadAd(new AdRequest.Builder().Build());
		// Show the banner.
		bannerView.Show();
	}

	/// <summary>
	/// Fires for banners created by ShowBanner only, because BanBottom and BanRec attach no failure
	/// handler.
	/// </summary>
	public void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		if (Appodeal.isLoaded (Appodeal.BANNER)) {
			Appodeal.show (Appodeal.BANNER_TOP);
		}
	}

	public void HideBanner()
	{
		if (bannerView != null)
			bannerView.Hide ();
		// Hides both the AdMob banner and any Appodeal fallback banner.
		Appodeal.hide (Appodeal.BANNER);
	}

	public void BanBottom()
	{
		if (bannerView != null)
			bannerView.Destroy ();
		bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
		// Load the banner with the request.
		bannerView.LoadAd(new AdRequest.Builder().Build());
		// Show the banner.
		bannerView.Show();
	}

	public void BanRec()
	{
		if (bannerView != null)
			bannerView.Destroy ();
		bannerView = new BannerView(bannerId, AdSize.MediumRectangle, AdPosition.Top);
		// Create an empty ad request.
		// Load the banner with the request.
		bannerView.LoadAd(new AdRequest.Builder().Build());

		bannerView.Show();
	}

	public void KillBanRec()
	{
		// The banner is only hidden here; the next ShowBanner, BanBottom or BanRec call destroys
		// it.
		if (bannerView != null)
			bannerView.Hide ();
	}
}
