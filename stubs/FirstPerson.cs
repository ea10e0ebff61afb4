// Replacement for the first-person character package's FPSPlayer, CameraKick and CharacterDamage,
// written from what the game's scripts call on them.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {

	public float hitPoints = 100f;
	private Vector3 startPosition;

	void Start () {
		startPosition = transform.position;
	}

	public void HealPlayer (float healAmount) {
		hitPoints = System.Math.Min(hitPoints + healAmount, 100f);
	}

	// The hits that the package's enemies deal.
	public void ApplyDamage (float damage) {
		hitPoints -= damage;
		if (hitPoints <= 0f) {
			Die();
		}
	}

	public void ReturnToStart () {
		transform.position = startPosition;
	}

	public void Die () {
		Application.LoadLevel("GameOver");
	}
}

public class CameraKick : MonoBehaviour {
	public GameObject playerObj;
}

public class CharacterDamage : MonoBehaviour {

	public void Die () {
		Destroy(gameObject);
	}
}
