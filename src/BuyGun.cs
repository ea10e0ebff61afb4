/*
 * Shows a price or "Owned" label that follows a clickable gun in the world, and lets the player
 * buy that gun with stored currency. Ownership is stored in PlayerPrefs under the object's name.
 * Start reads it once into isPurchased, OnMouseDown sets it after a purchase, and OnGUI reads it
 * on every pass to choose the label text.
 */
using UnityEngine;

public class BuyGun : MonoBehaviour {

	private bool isPurchased;
	private string gunName;
	private string gunInfo;
	private int goldAmount;
	public int gunCost;
	public GUIStyle GunNameStyle;
	public GUIStyle GunBGStyle;
	public GameObject currentObject;
	public float offsetx;
	public float offsety;
	private Vector3 offset;
	public AudioClip GunClicked;
	public AudioClip CashRegister;
	public AudioClip FailSound;
	private float xpos = 0;
	private float ypos = 0;
	private float zpos = 0;

	void Start() {
		currentObject=gameObject;
		gunName = currentObject.name;
		
		// Any positive stored value counts as owned. A missing key reads as 0, so a new gun starts
		// unbought.
		isPurchased = (PlayerPrefs.GetInt(gunName)>0) ? true : false;
		GUI.depth=2;
		GunNameStyle.fontSize = Screen.width/45;
		GunBGStyle.fontSize = GunNameStyle.fontSize;
	}

	void OnGUI() {
		offset.x=offsetx;
		offset.y=offsety;
		GUI.backgroundColor = new Color (0, 0, 0, 0);
		// Screen points have their origin at the bottom left, but GUI rects start at the top left,
		// so the labels below use Screen.height minus y.
		Vector3 screenCoords=Camera.main.WorldToScreenPoint(currentObject.transform.position + offset);
		// These two labels in the background style sit 2 px left and right and 2 px down, behind
		// the main label, to set it off.
		GUI.Label(new Rect(screenCoords.x+2,Screen.height-screenCoords.y+2, 1, 1), gunInfo, GunBGStyle);
		GUI.Label(new Rect(screenCoords.x-2,Screen.height-screenCoords.y+2, 1, 1), gunInfo, GunBGStyle);
		GUI.Label(new Rect(screenCoords.x,Screen.height-screenCoords.y, 1, 1), gunInfo, GunNameStyle);
		
		
		if (isPurchased == false) {
			gunInfo = gunCost.ToString();
		} else {
			gunInfo = "Owned";
		}
		GUI.Label (new Rect (screenCoords.x, (Screen.height-screenCoords.y), 10, 10), gunInfo, GunNameStyle);
		
	}

	void OnMouseDown () {
		audio.clip = GunClicked;
		audio.Play();
		if (isPurchased == false) {
			goldAmount = PlayerPrefs.GetInt("Currency");
			// Exact change is enough: 100 gold buys a gun that costs 100 and leaves 0.
			if (goldAmount >= gunCost) {
				PlayerPrefs.SetInt(gunName, 1);
				PlayerPrefs.SetInt("Currency", goldAmount-gunCost);
				PlayerPrefs.Save();
				isPurchased = true;
				audio.clip = CashRegister;
				audio.Play();
			}
			else {
				audio.clip = FailSound;
				audio.Play();
			}
		}
	}
}
