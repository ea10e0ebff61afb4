/*
 * Draws the menus for the scenes outside the game. Public flags choose which scene's widgets
 * appear, and ad buttons, a title button and Escape handling are shared by all of them. Start
 * reads the UnityPro and sensitivity settings, records whether the device uses touch, prefetches
 * ads, and shows an ad on the Credits scene. OnGUI sizes and places buttons as fractions of the
 * screen size stored when the component is created. A scene change goes one of three ways:
 * straight through Application.LoadLevel, through LoadingObject's LoadNextLevel in Pro mode, or
 * through LoadAfterSound after a click sound.
 */
using UnityEngine;
using System.Collections;

public class GuiTemp : MonoBehaviour {

	  /// <summary>
	  /// These are the layout units. At 1000×800, marg_x is 10, marg_y is 10, pos_x is 100 and
	  /// pos_y is 100. They are read once, so a later change of resolution keeps the old layout.
	  /// </summary>
	  private float marg_x = Screen.width/100f;
	  private float marg_y = Screen.height/80f;
	  private float pos_x = Screen.width/10f;
	  private float pos_y = Screen.height/8f;
	  private int width_x = Screen.width;
	  private int height_y = Screen.height;
	  /// <summary>
	  /// Index 16 is used below, so the array needs at least 17 textures.
	  /// </summary>
	  public Texture[] imgs;
	  public bool Menu;
	  public bool Score;
	  public bool Credits;
	  public bool Settings;
	  public bool LevelSelect;
	  public bool GameOver;
	  public bool Store;
	  public AudioClip ButtonClicked;
	  public AudioClip FailSound;
	  public GUIStyle GoldStyle;
	  public GUIStyle SliderStyle;
	  public int GoldSize;
	  public int SliderSize;
	  public int LoadingSize;
	  public float sensitivitySlider;
	  public string ProjectLeader;
	  public string Designer;
	  public string Programmer;
	  private int goldAmount;
	  private bool UnityPro;


	  private Rect defaultRect;


	  private bool isLoading;

	  private GameObject LevelLoader;
	  void Start () {
		// Only a stored 1 or 0 sets the flag. Any other value leaves it at its default of false.
		if (PlayerPrefs.GetInt("UnityPro") == 1) {
			UnityPro = true;
		}
		if (PlayerPrefs.GetInt("UnityPro") == 0) {
			UnityPro = false;
		}
		// Device types other than Desktop and Handheld leave the touch key as it was.
		if (SystemInfo.deviceType == DeviceType.Desktop) {
			PlayerPrefs.SetInt("touch", 0);
			PlayerPrefs.Save();
		}
		else if (SystemInfo.deviceType == DeviceType.Handheld) {
			PlayerPrefs.SetInt("touch", 1);
			PlayerPrefs.Save();
		}
		HZIncentivizedAd.fetch("default");
		HZVideoAd.fetch("default");
		// Each font size is the screen width divided by an inspector value, so SliderSize and
		// GoldSize must not be zero.
		SliderStyle.fontSize = width_x/SliderSize;
		GoldStyle.fontSize = width_x/GoldSize;
		sensitivitySlider = PlayerPrefs.GetFloat("Sensitivity");
		PlayerPrefs.SetInt("Pro", System.Convert.ToInt32(UnityPro));
		// A missing key reads as 0, so the first run stores a sensitivity of 3 in PlayerPrefs. The
		// field itself keeps 0 for this run.
		if (sensitivitySlider == 0) {
			PlayerPrefs.SetFloat("Sensitivity", 3f);
		}
		isLoading = false;
		LevelLoader = GameObject.Find("LoadingObject");
		if (Credits) {
			if (Vungle.isAdvertAvailable()) {
				Vungle.displayAdvert(true);
			} else if (HZVideoAd.isAvailable("default")) {
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			} else {
				HZInterstitialAd.show("default");
				HZVideoAd.fetch("default");
			}
		}
	}
	
	void Awake() {

    }

	void Update() {
		if (Input.GetKey (KeyCode.Escape)) {
			OnBackButtonPressed();
		}
	}
	void OnGUI() {



		GUI.depth = 2;
		GUI.backgroundColor = new Color (0, 0, 0, 0);
		goldAmount = PlayerPrefs.GetInt("Currency");
		// Both bottom buttons show a Heyzap video if one is ready, otherwise a Vungle ad,
		// otherwise an interstitial. They fetch a new video after Heyzap shows.
		if (GUI.Button (new Rect (marg_x+marg_x+pos_x, height_y - marg_y-pos_x, pos_x*3f, pos_x),  imgs[5]))
		{
			audio.clip = ButtonClicked;
			audio.Play();
			if (HZVideoAd.isAvailable("default")) {
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			} else if(Vungle.isAdvertAvailable()) {
				Vungle.displayAdvert(true);
			} else {
				HZInterstitialAd.show("default");
				HZVideoAd.fetch("default");
			}
		}
		
		if (GUI.Button (new Rect (width_x - marg_x - pos_x-pos_x*3f, height_y - marg_y-pos_x, pos_x*3f, pos_x),  imgs[6]))
		{
			audio.clip = ButtonClicked;
			audio.Play();
			if (HZVideoAd.isAvailable("default")) {
				HZVideoAd.show("default");
				HZVideoAd.fetch("default");
			} else if(Vungle.isAdvertAvailable()) {
				Vungle.displayAdvert(true);
			} else {
				HZInterstitialAd.show("default");
				HZVideoAd.fetch("default");
			}
		}

	 
		if (Menu) {
			if (GUI.Button (new Rect (pos_x*3f, pos_y*2.8f, pos_x*4f, pos_x*2f),  imgs[1]))
			{
				Application.LoadLevel("LevelSelect");
			}
			if (GUI.Button (new Rect (pos_x*3f, pos_y*5f, pos_x*4f, pos_y*2f),  imgs[16]))
			{
				audio.clip = ButtonClicked;
				audio.Play();
				if (Vungle.isAdvertAvailable()) {
					Vungle.displayAdvert(true);
				} else if (HZVideoAd.isAvailable("default")) {
					HZVideoAd.show("default");
					HZVideoAd.fetch("default");
				} else {
					HZInterstitialAd.show("default");
					HZVideoAd.fetch("default");
				}
			}
			
			if (GUI.Button (new Rect (marg_x, height_y-marg_y*2f-pos_y*2.5f, pos_x, pos_y),  imgs[4]))
			{
				Application.LoadLevel("Credits");
			}
		}
		
		if (Score) {
			// Killed comes from EnemyCounter's Start: the number of enemies present when the level
			// began.
			GUI.Label (new Rect (pos_x*2f, pos_y*2.7f, pos_x*6f, pos_x*1.5f),  imgs[10]);
			int killed = PlayerPrefs.GetInt("Killed");
			string killedString = "You Killed " + killed.ToString() + " Enemies";
			GUI.Label (new Rect (pos_x*2.3f, pos_y*4.9f, pos_x*6f, pos_x*1f), killedString, SliderStyle);
			if (GUI.Button (new Rect (marg_x+marg_x+pos_x, height_y - marg_y-pos_x*1.9f, pos_x*3f, pos_x),  imgs[13]))
			{
				isLoading = true;
				audio.PlayOneShot(ButtonClicked);
				int nextLevel = PlayerPrefs.GetInt("NextLevel");
				// In Pro mode the load goes through LoadingObject. Otherwise the scene loads
				// directly and LevelLoader is not used.
				if (UnityPro == false) {
					Application.LoadLevel(nextLevel);
				}
				if (UnityPro == true) {
					LevelLoader.SendMessage("LoadNextLevel", nextLevel);
				}
			}
			if (GUI.Button (new Rect (width_x-marg_x-pos_x-pos_x*3f, height_y - marg_y-pos_x*1.9f, pos_x*3f, pos_x),  imgs[14]))
			{
				// Runs as a coroutine so the click sound can play before the Store scene replaces
				// this one.
				StartCoroutine(LoadAfterSound("Store", ButtonClicked));
			}
		}
		
		if (GameOver) {
			GUI.Label (new Rect (pos_x*2f, pos_y*2.7f, pos_x*6f, pos_x*2f),  imgs[12]);
			if (GUI.Button (new Rect (marg_x+marg_x+pos_x, height_y - marg_y-pos_x*1.9f, pos_x*3f, pos_x),  imgs[15]))
			{
				// CurrentLevel is the scene name that EnemyCounter saved, so retry reloads the
				// level played last.
				string levelName = PlayerPrefs.GetString("CurrentLevel");
				Application.LoadLevel(levelName);
				
			}
		}
		
		if (Credits) {
			// Replaces the font size set in Start for as long as the Credits flag is set.
			SliderStyle.fontSize = width_x/40;
			GUI.Label (new Rect (pos_x*0.5f, pos_y*3.25f, pos_x*3.5f, pos_y*1.3f),"Project Manager     -   " + ProjectLeader, SliderStyle);
			GUI.Label (new Rect (pos_x*0.5f, pos_y*3.75f, pos_x*3.5f, pos_y*1.3f),"Designer     -   " + Designer, SliderStyle);
			GUI.Label (new Rect (pos_x*0.5f, pos_y*4.25f, pos_x*3.5f, pos_y*1.3f),"Programmer    -   " + Programmer, SliderStyle);
		}
		
		if (Settings) {
			if (GUI.Button (new Rect (pos_x*3.2f, pos_y*4.25f, pos_x*3.5f, pos_y*1.3f),  "Back To Menu", SliderStyle))
			{
				Application.LoadLevel("Menu");
			}
		}
		
		
		//Menu,  Score,  Credits,  Settings,  LevelSelect,  GameOver,  Store
		
		
		if (GUI.Button (new Rect (pos_x, marg_y, pos_x*8, pos_x*2),  imgs[0]))
		{
			Application.LoadLevel("LevelSelect");
		}
		
	}
	
	/// <summary>
	/// Each flag maps Escape to one destination, and Menu quits the app. Settings and Store have no
	/// entry here.
	/// </summary>
	private void OnBackButtonPressed()
	{
		if (Menu) {
			Application.Quit();
		}
		if (LevelSelect) {
			Application.LoadLevel("Menu");
		}
		if (Score) {
			Application.LoadLevel("LevelSelect");
		}
		if (GameOver) {
			Application.LoadLevel("LevelSelect");
		}
		if (Credits) {
			Application.LoadLevel("Menu");
		}
	}

	IEnumerator LoadAfterSound (string levelName, AudioClip sound){
		audio.clip = sound;
		audio.Play();
		// Waits for 80% of the clip, for example 0.8 s for a 1 s clip.
		yield return new WaitForSeconds(audio.clip.length*0.8f);
		Application.LoadLevel(levelName);
	}

}
