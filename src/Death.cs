/*
 * Kills enemies that enter this trigger. For the player, it freezes physics and opens a falling
 * prompt that offers rescue through an ad. OnTriggerEnter raises the Deaths count in PlayerPrefs,
 * which EnemyCounter also uses, and sets offerRescue. OnGUI then draws the prompt on each pass
 * until one of its buttons clears it. Both answers try to show an ad, and the provider order
 * depends on whether the death count is even. After the ad call, Yes returns the player to the
 * start and No sends the player Die.
 */
using UnityEngine;

public class Death : MonoBehaviour {

	public float damage;
	public string methodName = "Damage";
	private CharacterDamage NPCDamage;
	private bool offerRescue;
	private int numberOfDeaths;
	private FPSPlayer Player;
	private GUIStyle GameStyle;



	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Enemy") {
			// With RequireReceiver, Unity logs an error if nothing on the enemy handles Die.
			other.SendMessage("Die", SendMessageOptions.RequireReceiver);
		} 
		if (other.gameObject.tag == "Player") {
			// The player is found through the main camera's CameraKick, and the prompt reuses the
			// GUI style from the player's EnemyCounter.
			Player = Camera.main.GetComponent<CameraKick>().playerObj.GetComponent<FPSPlayer>();
			GameStyle = Player.GetComponent<EnemyCounter>().GameStyle;

				offerRescue = true;
				numberOfDeaths = PlayerPrefs.GetInt("Deaths");
				numberOfDeaths = numberOfDeaths + 1;
				PlayerPrefs.SetInt("Deaths", numberOfDeaths);
				PlayerPrefs.Save();
				// A kinematic body ignores gravity, so the player stays in place while the prompt
				// is shown. Both buttons turn this back off.
				Player.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	void OnGUI() {
		if (offerRescue == true) {
			GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.2f, Screen.width * .5f, Screen.height  * 0.11f), "You Are Falling", GameStyle);
			GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.35f, Screen.width * .5f, Screen.height  * 0.11f), "Want to be saved by viewing an Ad?", GameStyle);
			if (GUI.Button(new Rect (Screen.width * 0.2f, Screen.height * 0.65f, Screen.width * .1f, Screen.height  * 0.11f), "Yes", GameStyle)) {
				// Alternates providers by death count. An even count such as 4 tries Vungle first,
				// and an odd count such as 5 tries the Heyzap incentivized ad first. If none is
				// ready, an interstitial is shown and a video is fetched for next time.
				if (numberOfDeaths % 2 == 0) {
					if (Vungle.isAdvertAvailable()) { 
						Vungle.displayIncentivizedAdvert(false, "death");
					} else if (HZIncentivizedAd.isAvailable("default")) {
						HZIncentivizedAd.show("default");
					} else if (HZVideoAd.isAvailable("default")) {
						HZVideoAd.show("default"); 
					} else {
						HZInterstitialAd.show("default");
						HZVideoAd.fetch("default");
					}
				}
				else {
					if (HZIncentivizedAd.isAvailable("default")) {
						HZIncentivizedAd.show("default");
					} else if (HZVideoAd.isAvailable("default")) {
						HZVideoAd.show("default");
					} else if (Vungle.isAdvertAvailable()) { 
						Vungle.displayIncentivizedAdvert(false, "death");
					} else {
						HZInterstitialAd.show("default");
						HZVideoAd.fetch("default");
					}
				}
					// The player is moved back to the start right after the ad call, in the same
					// pass.
					Player.ReturnToStart();
					Player.GetComponent<Rigidbody>().isKinematic = false;
					offerRescue = false;
				}

			if (GUI.Button(new Rect (Screen.width * 0.55f, Screen.height * 0.65f, Screen.width * .1f, Screen.height  * 0.11f), "No", GameStyle)) {
				if (numberOfDeaths % 2 == 0) {
					if (Vungle.isAdvertAvailable()) { 
						Vungle.displayIncentivizedAdvert(false, "death");
					} else if (HZIncentivizedAd.isAvailable("default")) {
						HZIncentivizedAd.show("default");
					} else if (HZVideoAd.isAvailable("default")) {
						HZVideoAd.show("default"); 
					} else {
						HZInterstitialAd.show("default");
						HZVideoAd.fetch("default");
					}
				}
				else {
					if (HZIncentivizedAd.isAvailable("default")) {
						HZIncentivizedAd.show("default");
					} else if (HZVideoAd.isAvailable("default")) {
						HZVideoAd.show("default");
					} else if (Vungle.isAdvertAvailable()) { 
						Vungle.displayIncentivizedAdvert(false, "death");
					} else {
						HZInterstitialAd.show("default");
						HZVideoAd.fetch("default");
					}
				}
					offerRescue = false;
					Player.GetComponent<Rigidbody>().isKinematic = false;
					// Physics is restored first, then the player is told to die. The player object
					// needs a Die receiver or Unity logs an error.
					Player.SendMessage("Die", SendMessageOptions.RequireReceiver);
			}
		}
	}
}
