using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The boss's mouth on "Death": a lost level plays its "GameOver" animation, then the "GameOver"
/// scene loads. Called every frame while hunger is full, it acts once.
/// </summary>
public class GameOverMouth : MonoBehaviour {

	bool over;

	public void GameOver () {
		if (over) {
			return;
		}
		over = true;
		GetComponent<Animator> ().SetTrigger ("GameOver");
		StartCoroutine (LoadGameOver ());
	}

	IEnumerator LoadGameOver () {
		// As long as the win path waits before it moves on.
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene ("GameOver");
	}
}
