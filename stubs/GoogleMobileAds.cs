// Stand-in for the Google Mobile Ads (AdMob) plug-in: ads load at once, unless the environment
// variable ADMOB_NO_FILL is set, and say on the console when they are shown or hidden.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner, MediumRectangle }

	public enum AdPosition { Top, Bottom }

	public class Reward : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class AdRequest
	{
		internal static bool NoFill => Environment.GetEnvironmentVariable ("ADMOB_NO_FILL") != null;

		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		readonly string name;
		bool loaded;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			name = $"AdMob banner {adSize} {position}";
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !AdRequest.NoFill;
			if (!loaded)
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs ());
		}

		public void Show ()
		{
			if (loaded)
				Console.WriteLine (name + " shown");
		}

		public void Hide ()
		{
			Console.WriteLine (name + " hidden");
		}

		public void Destroy ()
		{
			Console.WriteLine (name + " destroyed");
		}
	}

	// A shown interstitial is used up until it is requested again.
	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request)
		{
			loaded = !AdRequest.NoFill;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded) {
				loaded = false;
				Console.WriteLine ("AdMob interstitial shown");
			}
		}
	}

	// A shown video is used up until it is requested again; it pays only once the viewer has
	// watched it to its end, after Show has returned.
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		bool loaded, showing;

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = !AdRequest.NoFill;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded) {
				loaded = false;
				showing = true;
				Console.WriteLine ("AdMob rewarded video shown");
			}
		}

		// The viewer watches the video being shown to its end.
		public void WatchToEnd ()
		{
			if (showing) {
				showing = false;
				OnAdRewarded?.Invoke (this, new Reward ());
			}
		}
	}
}
