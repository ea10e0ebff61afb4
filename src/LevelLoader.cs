using UnityEngine;

/// <summary>
/// Sits on LoadingObject: with the Unity Pro flag set, LevelButton and the Score screen send it
/// LoadNextLevel, and it loads that scene asynchronously.
/// </summary>
public class LevelLoader : MonoBehaviour {

	void LoadNextLevel (string levelName) {
		Application.LoadLevelAsync(levelName);
	}

	void LoadNextLevel (int levelIndex) {
		Application.LoadLevelAsync(levelIndex);
	}
}
