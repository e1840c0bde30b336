// Stand-ins for the ad networks (AdMob native banners, Heyzap, Unity Ads, StartApp, AppLovin).
// There is no ad network here: Heyzap is never available, Unity Ads is never ready, and showing an
// interstitial prints one line naming the network. Admob keeps the names of the banners on screen.
using System;
using System.Collections.Generic;

namespace admob
{
	public class Admob
	{
		static Admob instance = new Admob ();
		// The names of the native banners on screen, in the order they went up.
		public List<string> banners = new List<string> ();

		public static Admob Instance ()
		{
			return instance;
		}

		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string unitId, string name)
		{
			if (!banners.Contains (name))
				banners.Add (name);
		}

		public void removeNativeBanner (string name)
		{
			banners.Remove (name);
		}
	}

	public class AdSize
	{
		public AdSize (int width, int height)
		{
		}
	}

	public enum AdPosition
	{
		BOTTOM_LEFT,
		TOP_RIGHT
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable ()
		{
			return false;
		}

		public static void Show ()
		{
			Console.WriteLine ("Ad: Heyzap interstitial");
		}

		public static void Fetch ()
		{
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			return false;
		}

		public static void Show ()
		{
			Console.WriteLine ("Ad: Unity Ads interstitial");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showAd ()
		{
			Console.WriteLine ("Ad: StartApp interstitial");
		}

		public static void loadAd ()
		{
		}
	}
}

public static class AppLovin
{
	public static void ShowInterstitial ()
	{
		Console.WriteLine ("Ad: AppLovin interstitial");
	}
}
