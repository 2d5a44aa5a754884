/*
 * Shows a lost game's score and counts it down before a button action. Start moves the saved score
 * into playerScore and zeroes it in PlayerPrefs; the reset button makes Update call resetScore
 * each frame, and at zero a coroutine waits a second, then restarts the level or loads the Start
 * scene according to the other flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResetScore : MonoBehaviour
{
	private float loserScore;
	private bool resetScoreFlag;
	private bool restartLevelFlag, loadMenuFlag;
	private int playerScore;
	public GameObject loading;
	// Use this for initialization
	void Start ()
	{
		resetScoreFlag = restartLevelFlag = loadMenuFlag = false;
		loserScore = 0.0f;
		playerScore = (int)PlayerPrefs.GetFloat ("Player_Score");
		PlayerPrefs.SetFloat ("Player_Score", 0.0f);
		loserScore = playerScore;
		// Pads to four digits for scores under 100: 7 shows as 0007 and 42 as 0042.
		if ((int)loserScore < 10) {
			this.GetComponent<Text> ().text = "Score : 000" + (int)loserScore;
		} else {
			this.GetComponent<Text> ().text = "Score : 00" + (int)loserScore;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (resetScoreFlag)
			resetScore ();
	}
		
	//*****BUTTONS********
	public void setResetScoreTrue ()
	{
		resetScoreFlag = true;
	}
	//*****BUTTONS**********
	public void setRestartLevelTrue ()
	{
		restartLevelFlag = true;
	}

	//****BUTTONS*****
	public void setLoadMenuTrue ()
	{
		loadMenuFlag = true;
	}

	public void resetScore ()
	{
		this.GetComponent<Text> ().color = Color.red;	
		// Runs on the first call only, since playerScore is zeroed here; a higher score is saved
		// and uploaded.
		if (playerScore > 0) {
			//if new highScore
			if (playerScore > PlayerPrefs.GetInt ("Player_Highscore")) {  
				PlayerPrefs.SetInt ("Player_Highscore", playerScore);
				GameObject.Find ("GameManager").GetComponent<HighscoreManager> ().UploadHighscore (PlayerPrefs.GetInt ("Player_Highscore"));
			}
			loserScore = playerScore;
			playerScore = 0;
			this.GetComponent<Text> ().text = "Score : 00" + (int)loserScore;
		}
		if (loserScore > 0.0f) {
			this.GetComponent<Text> ().text = "Score : 00" + (int)loserScore;
			// Drains 1000 points per second of frame time, so a score of 500 takes about half a
			// second.
			loserScore -= (Time.deltaTime * 1000);
		} else {
			this.GetComponent<Text> ().text = "Score : 0000";
			StartCoroutine (buttonAction (1.0f));

		}
	}

	IEnumerator buttonAction (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		if (restartLevelFlag) {
			GameObject.Find ("GameManager").GetComponent<SceneManagerGame> ().StartGame ();
		}
		if (loadMenuFlag) {
			GameObject.Find ("GameManager").GetComponent<SceneManagerGame> ().ChangeToScene ("Start");
			loading.SetActive (true);
		}

	}

}
