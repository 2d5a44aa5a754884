/*
 * Plays a logo intro in three phases. The Image first fades in from black and the audio starts.
 * Then the frames play forward to the last and back to the first at frameSpeed frames per second.
 * Finally the image fades out and nextScene loads. Start also logs in through AchievementMan,
 * stores NotLoadTrailer as 0 and activates the start menu. Update picks the phase from finished
 * and startVideo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadSceneAfterLogo : MonoBehaviour {

	public string nextScene;
	public Sprite[] frames;
	public float frameSpeed;
	private float timer;
	int i;
	bool backwards;
	bool finished;
	float alpha;
	public float fadeOutSpeed;
	float fadeInV;
	public float fadeInSpeed;
	bool startVideo;

	private AudioSource audio;

	// Use this for initialization
	void Start () {
		finished = false;
		backwards = false;
		timer = 0f;
		i = 0;
		startVideo = false;
		fadeInV = 0;
		alpha = 1f;
		audio = GameObject.Find ("Ficha Logo Audio").GetComponent<AudioSource>();
		GameObject.Find ("GameManager").GetComponent<AchievementMan>().LogIn();
		PlayerPrefs.SetInt ("NotLoadTrailer", 0);
		GameObject.Find ("GameManager").GetComponent<ActivatePressStartMenu>().ActivateStartMenu();
		StartCoroutine (WaitTillSceneLoaded());
	}

	// Update is called once per frame
	void Update () {

		if (finished == true) {
			fadeOut();
		} else if (startVideo == true) {
			timer += Time.deltaTime;
			// Example: at frameSpeed 10 the frame changes every 0.1 s, and with 5 frames the index
			// runs 1, 2, 3, 4, 3, 2, 1, 0 before fading out.
			if (timer >= 1f / frameSpeed) {
				timer = 0;
				if (backwards == false) {
					i = i + 1;
					if (i >= frames.Length - 1) {
						backwards = true;
					}
				} else {
					i = i - 1;
					if (i <= 0) {
						finished = true;
					}
				}
				GetComponent<Image> ().sprite = frames [i];
			}
		} else {
			fadeIn ();
		}
	}

	void switchFrame() {
		timer += Time.deltaTime;
		if (timer >= 1f / frameSpeed) {
			timer = 0;
			if (backwards == false) {
				i = i + 1;
				if (i >= frames.Length - 1) {
					backwards = true;
				}
			} else {
				i = i - 1;
				if (i <= 0) {
					finished = true;
				}
			}
			GetComponent<Image> ().sprite = frames [i];
		}
	}

	void fadeOut() {
		// A fadeOutSpeed of zero or less deactivates the object without loading nextScene.
		if (fadeOutSpeed <= 0) {
			gameObject.SetActive(false);
		} else {
			// Example: fadeOutSpeed 2 fades over half a second, and alpha is restored to 1 just
			// before the load.
			alpha -= Time.deltaTime * fadeOutSpeed;
			if (alpha > 0) {
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, alpha);
			} else {
				alpha = 1f;
				GetComponent<Image> ().color = new Color (1f, 1f, 1f, alpha);
				SceneManager.LoadScene (nextScene);
			}
		}
	}

	void fadeIn() {
		// A fadeInSpeed of zero or less starts the frames at once. Otherwise, at speed 0.5, the
		// black-to-white ramp takes two seconds.
		if (fadeInSpeed <= 0) {
			audio.Play ();
			startVideo = true;
		} else {
			fadeInV += Time.deltaTime * fadeInSpeed;
			if (fadeInV < 1) {
				GetComponent<Image> ().color = new Color (fadeInV, fadeInV, fadeInV);
			} else {
				fadeInV = 1;
				GetComponent<Image> ().color = new Color (fadeInV, fadeInV, fadeInV);
				audio.Play ();
				startVideo = true;
			}
		}
	}

	IEnumerator WaitTillSceneLoaded() {
		yield return new WaitForSeconds (0.3f);
	}
}
