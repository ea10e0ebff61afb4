// Stand-in for the Vungle ads SDK: no network. Once initialised with an app id an ad is always
// available; an ad that plays prints one line.
using System;

public class Vungle {
	static bool ready;

	public static void init (string androidAppId, string iosAppId) {
		ready = !string.IsNullOrEmpty(androidAppId + iosAppId);
	}

	public static bool isAdvertAvailable () {
		return ready;
	}

	public static void displayAdvert (bool showCloseButtonOnIOS) {
		if (ready) {
			Console.WriteLine("ad Vungle video");
		}
	}

	public static void displayIncentivizedAdvert (bool showCloseButton, string placement) {
		if (ready) {
			Console.WriteLine("ad Vungle incentivized " + placement);
		}
	}
}
