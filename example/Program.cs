// The host: builds the game's scenes in code, as the Unity project's scenes hold them, and turns
// the commands typed on standard input into a player's input. Art is a blank placeholder.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The "pro" argument sets LaunchController.UnityPro in the Menu scene.
bool pro = args.Contains("pro");
string[] textureNames = { "Title", "Play", "Image2", "Image3", "Credits", "AdLeft", "AdRight", "Image7", "Image8", "Image9", "ScoreBanner", "Image11", "GameOverBanner", "NextLevel", "Store", "Retry", "FreeAd" };
// The textures carry only names, which the GUI stub prints and matches for texture buttons, so
// "click Play" targets the texture named Play.
Texture[] imgs = textureNames.Select(name => new Texture { name = name }).ToArray();

// Scenes take build indices in registration order, so Menu is index 0, the scene loaded first
// below.
Scene("Menu", () => {
	LaunchController launch = new GameObject("LaunchController").AddComponent<LaunchController>();
	launch.VungleDroidId = "vungle-android";
	launch.VungleAppleId = "vungle-ios";
	launch.AdFrequency = 3;
	launch.FreeGame = true;
	launch.UnityPro = pro;
	Gui().Menu = true;
	new GameObject("LoadingObject", typeof(LevelLoader));
});
Scene("LevelSelect", () => {
	Gui().LevelSelect = true;
	new GameObject("Level1", typeof(LevelButton), typeof(Collider));
	new GameObject("Level2", typeof(LevelButton), typeof(Collider));
	new GameObject("LoadingObject", typeof(LevelLoader));
});
Scene("Score", () => {
	Gui().Score = true;
	new GameObject("LoadingObject", typeof(LevelLoader));
});
Scene("Store", () => {
	Gui().Store = true;
	Gun("Pistol", 100);
	Gun("Shotgun", 250);
});
Scene("GameOver", () => Gui().GameOver = true);
Scene("Credits", () => {
	GuiTemp gui = Gui();
	gui.Credits = true;
	gui.ProjectLeader = "Ann Lee";
	gui.Designer = "Bo Park";
	gui.Programmer = "Cy Diaz";
});
Scene("Settings", () => Gui().Settings = true);
Level("Level1", 3);
Level("Level2", 2);

Application.LoadLevel(0);
// LoadLevel only marks Menu pending; the first frame builds it at its end, and the later frames
// start and draw it.
Second();
string line;
// Stops once Application.Quit sets quit or standard input runs out.
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string rest = string.Join(" ", words.Skip(1));
	try {
		switch (words.FirstOrDefault()) {
			case null: break;
			case "click":
				// Clicks the centre of the first button in the last frame's drawing with exactly
				// that text: a button at x 10, y 20, 100 wide and 40 high gets (60, 40). With no
				// such button, First throws and the catch logs it.
				Rect button = Engine.drawn.First(entry => entry.button && entry.text == rest).rect;
				Engine.click = new Vector3(button.x + button.width / 2, button.y + button.height / 2, 0);
				break;
			case "touch": GameObject.Find(words[1]).SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver); break;
			case "key": Engine.key = Enum.Parse<KeyCode>(words[1]); break;
			case "enter": GameObject.Find(words[1]).SendMessage("OnTriggerEnter", GameObject.Find(words[2]).GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); break;
			// Unlike touch and enter, this requires a receiver; an optional third word is parsed
			// as a float, as in "send Player ApplyDamage 80".
			case "send": GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : null); break;
			case "pause":
			case "resume":
				// Iterates a copy, because a receiver that creates a GameObject adds to
				// Engine.objects.
				foreach (GameObject obj in Engine.objects.ToList()) {
					obj.SendMessage("OnApplicationPause", words[0] == "pause", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case "load": Application.LoadLevel(rest); break;
			default: Debug.LogError("unknown command " + words[0]); break;
		}
	} catch (Exception e) {
		Debug.LogError("cannot " + line + ": " + e.Message);
	}
	// Each line, even an empty or failed one, is followed by a second of frames.
	Second();
}

// One simulated second of frames, then the screen of the last frame.
void Second () {
	// Input set by a command lasts one frame, since Frame clears key and click; the remaining
	// frames let coroutines run.
	for (float t = 0; t < 1 && !Engine.quit; t += Engine.frameTime) {
		Engine.Frame();
	}
	if (!Engine.quit) {
		foreach (string entry in Engine.drawn.Select(entry => (entry.button ? "button " : "label ") + entry.text).Distinct()) {
			Console.WriteLine(entry);
		}
	}
}

void Scene (string name, Action build) {
	Engine.AddScene(name, () => {
		// Every scene gets a camera tagged MainCamera first, so Camera.main works inside a Level's
		// build.
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		build();
	});
}

AudioClip Clip (string name) {
	return new AudioClip { name = name, length = 0.5f };
}

GuiTemp Gui () {
	GuiTemp gui = new GameObject("GUI", typeof(AudioSource)).AddComponent<GuiTemp>();
	gui.imgs = imgs;
	gui.ButtonClicked = Clip("ButtonClicked");
	gui.FailSound = Clip("FailSound");
	gui.GoldSize = gui.SliderSize = gui.LoadingSize = 20;
	return gui;
}

void Gun (string name, int cost) {
	BuyGun gun = new GameObject(name, typeof(AudioSource), typeof(Collider)).AddComponent<BuyGun>();
	gun.gunCost = cost;
	gun.GunClicked = Clip("GunClicked");
	gun.CashRegister = Clip("CashRegister");
	gun.FailSound = Clip("FailSound");
}

void Level (string name, int enemies) {
	Scene(name, () => {
		GameObject player = new GameObject("Player", typeof(FPSPlayer), typeof(EnemyCounter), typeof(Rigidbody), typeof(Collider)) { tag = "Player" };
		Camera.main.gameObject.AddComponent<CameraKick>().playerObj = player;
		for (int i = 1; i <= enemies; i++) {
			// Enemies are named Enemy1 up to the count, so Level1 holds Enemy1 to Enemy3, the
			// names the tests use.
			new GameObject("Enemy" + i, typeof(CharacterDamage), typeof(Collider)) { tag = "Enemy" };
		}
		new GameObject("DeathZone", typeof(Death), typeof(Collider));
	});
}
