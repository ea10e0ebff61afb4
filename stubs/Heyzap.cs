// Stand-in for the Heyzap ads SDK: no network. Once started, a fetched ad of a format is available
// for its tag until it plays; an interstitial plays whenever Heyzap is started. An ad that plays
// prints one line.
using System;
using System.Collections.Generic;

public class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	static bool started;
	static HashSet<string> fetched = new HashSet<string>();

	public static void start (string publisherId, int options) {
		started = true;
	}

	internal static void Fetch (string format, string tag) {
		if (started) {
			fetched.Add(format + " " + tag);
		}
	}

	internal static bool IsAvailable (string format, string tag) {
		return fetched.Contains(format + " " + tag);
	}

	internal static void Show (string format, string tag) {
		if (fetched.Remove(format + " " + tag) || format == "interstitial" && started) {
			Console.WriteLine("ad Heyzap " + format + " " + tag);
		}
	}
}

public class HZVideoAd {
	public static void fetch (string tag) { HeyzapAds.Fetch("video", tag); }
	public static bool isAvailable (string tag) { return HeyzapAds.IsAvailable("video", tag); }
	public static void show (string tag) { HeyzapAds.Show("video", tag); }
}

public class HZIncentivizedAd {
	public static void fetch (string tag) { HeyzapAds.Fetch("incentivized", tag); }
	public static bool isAvailable (string tag) { return HeyzapAds.IsAvailable("incentivized", tag); }
	public static void show (string tag) { HeyzapAds.Show("incentivized", tag); }
}

public class HZInterstitialAd {
	public static void show (string tag) { HeyzapAds.Show("interstitial", tag); }
}
