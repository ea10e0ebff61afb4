/*
 * Tracks the enemies left in a level, records level progress for the menu screens, and offers an
 * ad in exchange for health when hit points run low. Start counts the tagged enemies and stores
 * Killed, NextLevel and CurrentLevel in PlayerPrefs, which the Score and GameOver screens read
 * later. Update watches the player's hit points and opens the prompt. OnGUI recounts the enemies
 * on each pass, loads the Score scene once none remain, and handles the prompt's buttons.
 */
using UnityEngine;

public class EnemyCounter : MonoBehaviour {

	
	public int enemyCount;
	private int enemiesInLevel;
	public GUIStyle GameStyle;
	private GameObject playerObj;

	private Transform myTransform;
	private bool offerHealth;
	private bool lowHealth;

	private int numberOfDeaths;
	private FPSPlayer FPSPlayerComponent;


	void Start() {
		enemyCount=GameObject.FindGameObjectsWithTag("Enemy").Length;
		enemiesInLevel=GameObject.FindGameObjectsWithTag("Enemy").Length;
		// Killed holds the enemy count at the start of the level, and the Score screen shows it as
		// the number killed.
		PlayerPrefs.SetInt("Killed", enemiesInLevel);
		// loadedLevel is the build index, so from level 3 the Score screen's next button loads 4.
		int nextLevel = Application.loadedLevel;
		nextLevel++;
		PlayerPrefs.SetInt("NextLevel", nextLevel);
		PlayerPrefs.SetString("CurrentLevel", Application.loadedLevelName);
		PlayerPrefs.Save();
		GameStyle.fontSize = Screen.width/45;
		myTransform = transform;
		// playerObj comes from the main camera's CameraKick, so that camera must exist when Start
		// runs.
		playerObj = Camera.main.transform.GetComponent<CameraKick>().playerObj;
	}

	void Update() {
		// The component is looked up every frame rather than cached once.
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();
		// Below 25 hit points; the death counter rises and the prompt opens once on entering this
		// state, not every frame, so an answer closes it until hit points recover.
		if (FPSPlayerComponent.hitPoints < 25f) {
			if (lowHealth == false) {
				// This shares the Deaths key with Death, so both falls and near deaths count
				// toward the provider alternation below.
				numberOfDeaths = PlayerPrefs.GetInt("Deaths");
				numberOfDeaths = numberOfDeaths + 1;
				PlayerPrefs.SetInt("Deaths", numberOfDeaths);
				PlayerPrefs.Save();
				offerHealth = true;
			}
			lowHealth = true;
			} else {
			lowHealth = false;
			offerHealth = false;}


		// Escape is also the Android back key. Holding it loads LevelSelect.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("LevelSelect");
		}
	}
	
	void OnGUI() {
		// The check runs before the recount, so it uses the count from the previous pass or from
		// Start. A level that has no enemies goes to Score on its first GUI pass.
		if (enemyCount == 0) {
			Application.LoadLevel("Score");
		} 
		enemyCount=GameObject.FindGameObjectsWithTag("Enemy").Length;
		string msg = "Enemies x " + enemyCount;
		GUI.Label (new Rect (Screen.width / 2, Screen.height / 25, 50, 50), msg, GameStyle);


		if (offerHealth == true) {
			GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.2f, Screen.width * .5f, Screen.height  * 0.11f), "You're About to Die", GameStyle);
			GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.35f, Screen.width * .5f, Screen.height  * 0.11f), "Want to earn Health by viewing an Ad?", GameStyle);
			if (GUI.Button(new Rect (Screen.width * 0.2f, Screen.height * 0.65f, Screen.width * .1f, Screen.height  * 0.11f), "Yes", GameStyle)) {
				// Uses the same provider order as Death: even counts try Vungle first, and odd
				// counts try the Heyzap incentivized ad first.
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
				// Healing is applied right after the ad call, in the same GUI pass.
				FPSPlayerComponent.HealPlayer(100);
				offerHealth = false;
			}
			if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.65f, Screen.width * .1f, Screen.height  * 0.11f), "No", GameStyle)) {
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
				// No still plays an ad but gives no health.
				offerHealth = false;
			}
		}
	}
	
}
