/*
 * Counts a level's time limit down in whole seconds and ends the game at zero. Start shortens the
 * limit by level and clears start, so counting waits until other code sets it; CloseClock stops
 * both the counting and the timer display.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverCountDown : MonoBehaviour {
	public float gameOverCountDownSeconds = 99f;
	public bool start;
	private float timer;
	public bool displayTime;
	private Color startColor;
	public GameObject TimeOutText;

	// Use this for initialization
	void Start () {
		decreaseCountDownSeconds ();
		start = false;
		if (GameObject.Find("Level Timer") != null)
			displayTime = true;
		else
			displayTime = false;
		if (displayTime)
			startColor = GameObject.Find("Level Timer").GetComponent<Text>().color;
	}

	// Update is called once per frame
	void Update () {
		if (start) {
			if (gameOverCountDownSeconds <= 0) {
				TimeOutText.SetActive (true);
				start = false;
				GameObject.Find ("Death").GetComponent<GameOverMouth> ().GameOver ();
			} else {
				timer -= Time.deltaTime;
				// timer begins at 0, so the first counted frame drops a second at once, and after
				// that one second is dropped per second.
				if (timer <= 0) {
					timer = 1;
					gameOverCountDownSeconds--;
				}
				if (displayTime && gameOverCountDownSeconds <= 10 && gameOverCountDownSeconds > 0) {
					// In the last ten seconds the colours alternate each second: even values show
					// red, odd values restore the original colours.
					if (gameOverCountDownSeconds % 2 == 0) {
						GameObject.Find("Level Timer").GetComponent<Text>().color = Color.red;
						GameObject.Find("Level Timer Clock").GetComponent<Image>().color = new Color(0.7f,0.4f,0.4f,1);
					}
					else {
						GameObject.Find("Level Timer").GetComponent<Text>().color = startColor;
						GameObject.Find("Level Timer Clock").GetComponent<Image>().color = new Color(1,1,1,1);
					}
				}
			}
			if (displayTime && GameObject.Find ("Level Timer")) {
				GameObject.Find ("Level Timer").GetComponent<Text> ().text = "" + gameOverCountDownSeconds;
			}
		}
	}

	void decreaseCountDownSeconds()
	{
		// Integer division runs before Floor: level 12 gives (11/5)*5 = 10, so 99 becomes 90 after
		// the +1, or 130 in GameScene 2.
		gameOverCountDownSeconds -= Mathf.Floor(((PlayerPrefs.GetInt ("Level") - 1) / 5))*5;
		gameOverCountDownSeconds += 1;
		if (SceneManager.GetActiveScene().name == "GameScene 2") {
			gameOverCountDownSeconds += 40;
		}
	}

	public void CloseClock () {
		displayTime = false;
		start = false;
	}

}
