// Stand-in for the Appodeal SDK: initialize loads the types that it is given and they stay
// loaded; shown and hidden ads say so on the console.
using System;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded ();
		void onRewardedVideoFailedToLoad ();
		void onRewardedVideoShown ();
		void onRewardedVideoClosed (bool finished);
		void onRewardedVideoFinished (int amount, string name);
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int BANNER = 2;
		public const int BANNER_TOP = 4;
		public const int REWARDED_VIDEO = 8;

		static int loaded;
		static IRewardedVideoAdListener rewardedVideoListener;

		public static void disableNetwork (string network) { }

		public static void disableLocationPermissionCheck () { }

		public static void setTesting (bool test) { }

		public static void initialize (string appKey, int adTypes)
		{
			// Marks the types loaded at once, where the real SDK starts loading them in the
			// background.
			loaded |= adTypes;
		}

		public static void setRewardedVideoCallbacks (IRewardedVideoAdListener listener)
		{
			rewardedVideoListener = listener;
		}

		public static bool isLoaded (int adTypes)
		{
			return (loaded & adTypes) == adTypes;
		}

		public static void show (int adTypes)
		{
			Console.WriteLine ($"Appodeal {Kind (adTypes)} shown");
			// Fires the callbacks before show returns, unlike the real SDK.
			if (adTypes == REWARDED_VIDEO) {
				rewardedVideoListener.onRewardedVideoShown ();
				rewardedVideoListener.onRewardedVideoFinished (1, "coins");
				rewardedVideoListener.onRewardedVideoClosed (true);
			}
		}

		public static void hide (int adTypes)
		{
			Console.WriteLine ($"Appodeal {Kind (adTypes)} hidden");
		}

		static string Kind (int adTypes) => adTypes switch {
			INTERSTITIAL => "interstitial",
			BANNER_TOP => "top banner",
			REWARDED_VIDEO => "rewarded video",
			_ => "banner",
		};
	}
}
