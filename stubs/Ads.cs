// Stand-ins for the ad SDKs (the AdMob plug-in, Heyzap, StartApp, Unity Ads): they show no ad,
// and print one line for each ad that would come on or go off the screen.
using System;
using System.Collections.Generic;

namespace admob
{
	public class Admob
	{
		public delegate void AdmobEventHandler (string eventName, string msg);

		public event AdmobEventHandler interstitialEventHandler;

		static Admob instance;
		bool initialised, loaded;
		List<string> banners = new List<string> ();

		public static Admob Instance ()
		{
			if (instance == null)
				instance = new Admob ();
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId)
		{
			initialised = true;
		}

		public void loadInterstitial ()
		{
			loaded = initialised;
		}

		public bool isInterstitialReady ()
		{
			return loaded;
		}

		public void showInterstitial ()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine ("[ad] AdMob interstitial, closed");
			if (interstitialEventHandler != null)
				interstitialEventHandler (AdmobEvent.onAdClosed, "");
		}

		public void showNativeBannerRelative (AdSize size, int position, int y, string unitId, string name)
		{
			banners.Add (name);
			Console.WriteLine ("[ad] AdMob banner " + name + " " + size.width + "x" + size.height);
		}

		public void removeNativeBanner (string name)
		{
			while (banners.Remove (name))
				Console.WriteLine ("[ad] AdMob banner " + name + " off");
		}
	}

	public class AdSize
	{
		public int width, height;

		public AdSize (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AdPosition
	{
		public const int TOP_CENTER = 0, BOTTOM_CENTER = 1, TOP_LEFT = 2;
	}

	public class AdmobEvent
	{
		public const string onAdClosed = "onAdClosed";
	}
}

namespace Heyzap
{
	public class HeyzapAds
	{
		internal static bool started;

		public static void Start (string publisherId, int options)
		{
			started = true;
		}
	}

	public class HZInterstitialAd
	{
		static bool fetched;

		public static void Fetch ()
		{
			fetched = HeyzapAds.started;
		}

		public static void Show ()
		{
			if (fetched)
				Console.WriteLine ("[ad] Heyzap interstitial");
			fetched = false;
		}
	}
}

namespace StartApp
{
	public class StartAppWrapper
	{
		static bool initialised, loaded;

		public static void init ()
		{
			initialised = true;
		}

		public static void loadAd ()
		{
			loaded = initialised;
		}

		public static void showAd ()
		{
			if (loaded)
				Console.WriteLine ("[ad] StartApp interstitial");
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public class Advertisement
	{
		static bool initialised;

		public static void Initialize (string gameId)
		{
			initialised = true;
		}

		/// <summary>
		/// Here IsReady is true as soon as Initialize has run, whereas Unity Ads reports ready only
		/// once an ad has loaded.
		/// </summary>
		public static bool IsReady ()
		{
			return initialised;
		}

		public static void Show ()
		{
			if (initialised)
				Console.WriteLine ("[ad] Unity Ads video");
		}
	}
}
