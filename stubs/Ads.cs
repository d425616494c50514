// Stand-ins for the ad services the scripts call: AdMob (admob), Unity Ads
// (UnityEngine.Advertisements), Heyzap, AppLovin and StartApp. There is no network and no real ad:
// each keeps just enough state for the scripts' branches, and showing an ad prints which network
// showed what.
using System;
using System.Collections.Generic;

/// <summary>
/// One full-screen ad of a network: loading makes it ready, showing prints it and uses it up.
/// </summary>
internal class AdSlot {

	private string what;
	public bool ready;

	public AdSlot (string what)
	{
		this.what = what;
	}

	public void Show ()
	{
		if (ready)
			Console.WriteLine (what + " shown");
		ready = false;
	}
}

namespace admob {

	public class AdSize {

		public static AdSize SmartBanner = new AdSize (-1, -2);
		public int width;
		public int height;

		public AdSize (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition { TOP_CENTER, TOP_RIGHT }

	public class Admob {

		private static Admob instance;
		/// <summary>
		/// The names of the banners showing now, once for each time one was shown.
		/// </summary>
		public List<string> banners = new List<string> ();
		private AdSlot interstitial = new AdSlot ("AdMob: interstitial");

		public static Admob Instance ()
		{
			if (instance == null)
				instance = new Admob ();
			return instance;
		}

		public void initAdmob (string bannerID, string fullID)
		{
			interstitial.ready = true;
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName)
		{
			banners.Add (instanceName);
			Console.WriteLine ("AdMob: banner " + instanceName + " shown");
		}

		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string nativeID, string instanceName)
		{
			showBannerRelative (size, position, marginY, instanceName);
		}

		public void removeBanner (string instanceName)
		{
			banners.RemoveAll (name => name == instanceName);
		}

		public bool isInterstitialReady ()
		{
			return interstitial.ready;
		}

		public void showInterstitial ()
		{
			interstitial.Show ();
		}
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		private static AdSlot video = new AdSlot ("Unity Ads: video");

		public static void Initialize (string gameId)
		{
			video.ready = true;
		}

		public static bool IsReady ()
		{
			return video.ready;
		}

		public static void Show ()
		{
			video.Show ();
		}
	}
}

namespace Heyzap {

	public static class HeyzapAds {

		public static void start (string publisherId, int options)
		{
		}
	}

	public static class HZInterstitialAd {

		private static AdSlot ad = new AdSlot ("Heyzap: interstitial");

		public static void fetch ()
		{
			ad.ready = true;
		}

		public static bool isAvailable ()
		{
			return ad.ready;
		}

		public static void show ()
		{
			ad.Show ();
		}
	}

	public static class HZVideoAd {

		private static AdSlot ad = new AdSlot ("Heyzap: video");

		public static void fetch ()
		{
			ad.ready = true;
		}

		public static bool isAvailable ()
		{
			return ad.ready;
		}

		public static void show ()
		{
			ad.Show ();
		}
	}
}

public static class AppLovin {

	private static AdSlot interstitial = new AdSlot ("AppLovin: interstitial");

	public static void SetSdkKey (string key)
	{
	}

	public static void InitializeSdk ()
	{
	}

	public static void PreloadInterstitial ()
	{
		interstitial.ready = true;
	}

	public static bool IsPreloadedInterstitialVideo ()
	{
		return interstitial.ready;
	}

	public static void ShowInterstitial ()
	{
		interstitial.Show ();
	}
}

namespace StartApp {

	public static class StartAppWrapper {

		public static void showSplash ()
		{
			Console.WriteLine ("StartApp: splash shown");
		}
	}
}
