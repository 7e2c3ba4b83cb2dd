// Stand-in for the SelteMex ad SDK (MelrovikAds): no ad network is reached; each call prints one
// line. Ads are on until removeAllAds, which the SDK keeps on the device (here in PlayerPrefs);
// then interstitials show nothing.
using System;
using UnityEngine;

namespace SelteMex
{
	public static class MelrovikAds
	{
		const string RemovedKey = "MelrovikAds.allAdsRemoved";

		static bool removed => PlayerPrefs.GetInt(RemovedKey) == 1;

		static void Say(string call) => Console.WriteLine("[ads] " + call);

		public static void logScreen(string screen) => Say("logScreen " + screen);

		public static void destroyBanners() => Say("destroyBanners");

		public static void getInterestitial(string placement) => Say("getInterestitial " + placement + (removed ? ": ads removed, nothing shown" : ": shown"));

		public static void getExitAd(string placement) => Say("getExitAd " + placement);

		public static void sendAppInvite(string title, string message) => Say("sendAppInvite " + title + " | " + message);

		public static bool areAllAdsRemoved()
		{
			Say("areAllAdsRemoved " + removed);
			return removed;
		}

		public static void removeAllAds()
		{
			PlayerPrefs.SetInt(RemovedKey, 1);
			Say("removeAllAds");
		}

		public static void onApplicationQuit() => Say("onApplicationQuit");

		public static void onApplicationPause(bool paused) => Say("onApplicationPause " + paused);

		public static void onApplicationResume() => Say("onApplicationResume");
	}
}
