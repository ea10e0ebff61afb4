/*
 * Loads a named level when its object is clicked. It loads directly, or in Pro mode through
 * LoadingObject's LoadNextLevel handler. Start works out the level name, finds the loader and sets
 * up the label style.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	
	public string LevelToLoad;

	private int UnityProInt;
	public float offsetx;
	public float offsety;
	public GUIStyle LevelStyle;
	private GameObject LevelLoader;
	private GameObject currentObject;
	private Vector3 offset;
	private Vector3 pos;
	private bool isLoading;
	private bool UnityPro;
	private Camera cam;
	private float marg_x = Screen.width/100f;
	private float marg_y = Screen.height/80f;
	private float pos_x = Screen.width/10f;
	private float pos_y = Screen.height/8f;
	private int width_x = Screen.width;
	private int height_y = Screen.height;

	void Start() {
		// Only a stored 1 or 0 sets the flag. Other values leave it false.
		if (PlayerPrefs.GetInt("UnityPro") == 1) {
			UnityPro = true;
		}
		if (PlayerPrefs.GetInt("UnityPro") == 0) {
			UnityPro = false;
		}
		cam = Camera.main;
		// These values replace whatever the inspector held.
		offsetx = -0.7f;
		offsety = -0.4f;
		if(string.IsNullOrEmpty(LevelToLoad)) {
			// An empty field falls back to the object's name, so a button named after its scene
			// needs no setup.
			LevelToLoad = gameObject.transform.name;
		}
		LevelLoader = GameObject.Find("LoadingObject");
		currentObject = gameObject;
		
		LevelStyle.fontSize = Screen.width/10;
		// Resources.Load returns null when no asset has that name, which leaves the style with no
		// font.
		LevelStyle.font = (Font) Resources.Load("Minecrafter");
		LevelStyle.normal.textColor = Color.white;
		
	}

	void OnMouseDown () {
		isLoading = true;
		if (UnityPro == false) {
			Application.LoadLevel(LevelToLoad);
		}
		if (UnityPro == true) {
			LevelLoader.SendMessage("LoadNextLevel", LevelToLoad);
		}
	}
}
