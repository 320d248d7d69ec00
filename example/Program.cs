// Plays the engine's part for the main menu: makes its objects, starts them, then presses the
// buttons named on the command line in order; "watch" is the viewer watching the AdMob video to its end.
using System;
using GoogleMobileAds.Api;
using UnityEngine.UI;

var globals = new GameGlobals { achievements = new Achievements { lblMainMenuTotalCoins = new Text () } };
var ads = new AdmobCuy { FreeCoins = new Button () };
globals.Awake ();
ads.Awake ();
ads.SendMessage ("Start");
foreach (string button in args) {
	if (button == "watch")
		RewardBasedVideoAd.Instance.WatchToEnd ();
	else
		ads.SendMessage (button);
	string freeCoins = ads.FreeCoins.gameObject.activeSelf ? "shown" : "hidden";
	Console.WriteLine ($"after {button}: coins label '{globals.achievements.lblMainMenuTotalCoins.text}', Free Coins {freeCoins}");
}
