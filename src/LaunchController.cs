/*
 * Runs at launch to record settings and the launch count in PlayerPrefs, start the Vungle and
 * Heyzap SDKs, prefetch ads, and show an ad every AdFrequency launches. GuiTemp and LevelButton
 * later read the UnityPro value it stores.
 */
using UnityEngine;

public class LaunchController : MonoBehaviour {

	public string VungleDroidId;
	public string VungleAppleId;

	public int AdFrequency;
	public string AdmobDroidId;
	public string AdmobAppleId;
	public bool TopGame;
	public bool FreeGame;
	public bool IxviNex;
	public bool SurvivalGame;

	private int appOpens;

	public bool desktop;
	public bool UnityPro;
	string HeyzapID;

	void Awake () {
		if (UnityPro == true) {
			PlayerPrefs.SetInt("UnityPro", 1);
		} else {
			PlayerPrefs.SetInt("UnityPro", 0);
		}

		// NumberOfTimesPlayed grows by one on each Awake, so the first launch stores 1.
		appOpens = PlayerPrefs.GetInt("NumberOfTimesPlayed");
		appOpens = appOpens + 1;
		PlayerPrefs.SetInt("NumberOfTimesPlayed", appOpens);
		PlayerPrefs.Save();


		if (desktop){
			PlayerPrefs.SetInt("MobileDevice",0);
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetInt("MobileDevice",1);
			PlayerPrefs.Save();
		}
		// The first flag that is set, in this order, picks the Heyzap ID. If none is set, the
		// first ID is used.
		if (TopGame) {
			HeyzapID = "YOUR_HEYZAP_APP_ID_1";
		}

		else if (FreeGame) {
			HeyzapID = "YOUR_HEYZAP_APP_ID_2";
		}

		else if (IxviNex) {
			HeyzapID = "YOUR_HEYZAP_APP_ID_3";
		}

		else if (SurvivalGame) {
			HeyzapID = "YOUR_HEYZAP_APP_ID_4";
		}

		else {
			HeyzapID = "YOUR_HEYZAP_APP_ID_1";
		}
		// Both SDKs are started before any fetch or show below.
		Vungle.init(VungleDroidId, VungleAppleId);
		HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.fetch("default");
		HZVideoAd.fetch("default");

		// With 3, launches 3, 6, 9 show an ad; an AdFrequency of 0 shows none.
		if (AdFrequency > 0 && appOpens % AdFrequency == 0 ) {
			if (HZVideoAd.isAvailable("default")) {
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			} else {HZInterstitialAd.show("default");
				HZVideoAd.fetch("default");
			}
		}
	}
	
	void OnApplicationPause (bool pauseStatus) {
		// Fetches a new video on both pause and resume, because the callback runs for either
		// state.
		HZVideoAd.fetch("default");
	}

	void Update (){

	}

}
