/*
 * Runs a timed start sequence of four one-second steps. Each step hides one child of this object
 * and shows the next. When a "Level Timer" object exists, each step also writes the word returned
 * by its traduceme component into its Text. After the last step it sets the start flags on the
 * BarraHambre and GameOverCountDown components of "GameManager", may set showStickers, and asks
 * the CannonScript on "Cannon" to createBall. Start looks up the timer once and stores the result,
 * and the coroutine relies on that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {

	bool displayTime;
	void Start () {

		// The lookup happens only here, so a timer object that appears later never gets the words.
		if (GameObject.Find ("Level Timer") != null) {

			displayTime = true;

		} else {

			displayTime = false;

		}

		// The steps call GetChild up to index 3, so this object needs at least four children in
		// that order.
		StartCoroutine (CountDownIE());

	}

	IEnumerator CountDownIE() {

		if (displayTime == true) {
			
			GameObject.Find ("Level Timer").GetComponent<Text>().text = GameObject.Find ("Level Timer").GetComponent<traduceme>().UpdateThisWord("Ready");

		}

		yield return new WaitForSeconds (1.0f);
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);

		if (displayTime == true) {

			GameObject.Find ("Level Timer").GetComponent<Text>().text = GameObject.Find ("Level Timer").GetComponent<traduceme>().UpdateThisWord("Set");

		}

		yield return new WaitForSeconds (1.0f);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);

		if (displayTime == true) {

			GameObject.Find ("Level Timer").GetComponent<Text>().text = GameObject.Find ("Level Timer").GetComponent<traduceme>().UpdateThisWord("Go");

		}

		yield return new WaitForSeconds (1.0f);
		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		transform.GetChild (3).gameObject.SetActive (false);

		// Both start flags are raised only after the full four seconds.
		GameObject.Find ("GameManager").GetComponent<BarraHambre>().start = true;
		GameObject.Find ("GameManager").GetComponent<GameOverCountDown>().start = true;
		if (GameObject.Find ("Cannon Dino Stickers") != null) {
			GameObject.Find ("Cannon Dino Stickers").GetComponent<FadeCannonDinoStickers>().showStickers = true;
		}
		GameObject.Find("Cannon").GetComponent<CannonScript>().createBall();

	}

}
