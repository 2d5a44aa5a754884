using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Like ScoreManager, but submits no highscore.
/// </summary>
public class ScoreManagerGame : MonoBehaviour 
{
	private float timeToDisplayScore;
	private float timeToDisplayNumber;
	private float randomDisplayRate;
	private int digitsNumber;
	private bool scoreReady;

	// Use this for initialization
	void Start () 
	{
		scoreReady = false;
		timeToDisplayScore = 2.0f;
		randomDisplayRate = 0.01f;
		timeToDisplayNumber = randomDisplayRate;
		string score = string.Empty + (int)PlayerPrefs.GetFloat ("Player_Score");
		digitsNumber = score.Length;
	}

	//Update(): Function that is executed on every frame.
	void Update () 
	{
		displayScoreText();
	}

	//CalculateScore() : Calculates the value of the Score but doesn't update the text. 
	public void CalculateScore(float timeLeft, int levelPoints)
	{
		float score = PlayerPrefs.GetFloat ("Player_Score");
		score += timeLeft + levelPoints;
		PlayerPrefs.SetFloat ("Player_Score", score);

		// Sets the RecordPoints flag without calling the unlock; the unlock call happens only
		// above 666.
		if (score >= 50) {
			PlayerPrefs.SetInt ("RecordPoints", 1);
		}

		string stringScore = string.Empty + (int)score;
		digitsNumber = stringScore.Length;
	}

	//displayFakeScoreText() : Shows a random series of numbers on the Score Text.
	void displayFakeScoreText()
	{
		int[] randomDigits = new int[digitsNumber + 1]; 
		string res = string.Empty;
		for (int i = 0; i < digitsNumber + 1; i++) 
		{
			randomDigits [i] = Random.Range (0, 10);
			res = res + randomDigits [i];
		}
		this.GetComponent<Text> ().text = "Score : 00"+ res;
	}


	//displayScoreText() : Displays the Score Text on a Timer.
	public void displayScoreText()
	{
		//****TimerScoreCountDown****
		if (timeToDisplayScore > 0) 
		{
			if (timeToDisplayNumber > 0) 
			{
				displayFakeScoreText ();
				timeToDisplayNumber = randomDisplayRate;
			}
			else 
			{
				timeToDisplayNumber -= Time.deltaTime;
			}

			timeToDisplayScore -= Time.deltaTime;
		} 
		else 
		{
			if ( !scoreReady ) 
			{
				scoreReady = true;
				CalculateScore(GameObject.Find("GameManager").GetComponent<GameOverCountDown>().gameOverCountDownSeconds, PlayerPrefs.GetInt("Level") * 10);
				if ((int)PlayerPrefs.GetFloat ("Player_Score") > ScoreManager.theNumberOfTheBeast) {
					PlayerPrefs.SetInt ("RecordPoints", 1);
					// This looks up an object named Manager, while the other score scripts use
					// GameManager.
					GameObject.Find ("Manager").GetComponent<AchievementMan> ().UnlockRecordPoints ();
				}
			}
			// Always two leading zeros, so a score below 10 shows three digits, e.g. 007.
			this.GetComponent<Text> ().text = "Score : 00" + (int)PlayerPrefs.GetFloat ("Player_Score");
		}
	}

}
