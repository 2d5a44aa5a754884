using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Adds remaining time and level points to the stored score after a two second fake count, then
/// updates the highscore.
/// </summary>
public class ScoreManager : MonoBehaviour 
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
		//Obtains the score value in PlayerPrefs.
		float score = PlayerPrefs.GetFloat ("Player_Score");

		//Adds the time left of the Level plus the level points to the total Score of the Player.
		score += timeLeft + levelPoints;

		//Saves the Score on PlayerPrefs.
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
		// One extra digit on top of the real length, so the fake runs one digit longer than the
		// real score.
		int[] randomDigits = new int[digitsNumber + 1]; 
		string res = string.Empty;

		//Obtains a random digit do display on the Text.
		for (int i = 0; i < digitsNumber + 1; i++) 
		{
			randomDigits [i] = Random.Range (0, 10);
			res = res + randomDigits [i];
		}
		//Displays the Text.
		this.GetComponent<Text> ().text = "Score : 00"+ res;
	}

	public const int theNumberOfTheBeast = 666;
	//displayScoreText() : Displays the Score Text on a Timer.
	public void displayScoreText()
	{
		//****TimerScoreCountDown****
		if (timeToDisplayScore > 0) 
		{
			// The step timer starts above zero, so this branch runs every frame and it is reset
			// before it can count down.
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
			// The flag ensures the points are added only once; each extra call would add them
			// again.
			if ( !scoreReady )
			{

				scoreReady = true;
				// Level points are ten per level, e.g. level 3 with 42 seconds left adds 42 + 30 =
				// 72.
				CalculateScore( GameObject.Find("GameManager").GetComponent<GameOverCountDown>().gameOverCountDownSeconds,  (PlayerPrefs.GetInt( "Level" ) * 10 ) );

				if ((int)PlayerPrefs.GetFloat ("Player_Score") > theNumberOfTheBeast) {
					PlayerPrefs.SetInt ("RecordPoints", 1);
					GameObject.Find ("GameManager").GetComponent<AchievementMan> ().UnlockRecordPoints ();
				}


				// The highscore is kept as a whole number, so the fractional part of the score is
				// dropped.
				if ((int)PlayerPrefs.GetFloat ("Player_Score") > PlayerPrefs.GetInt ("Player_Highscore")) 
				{
					PlayerPrefs.SetInt ("Player_Highscore", (int)PlayerPrefs.GetFloat("Player_Score"));
					GameObject.Find ("GameManager").GetComponent<HighscoreManager> ().UploadHighscore (PlayerPrefs.GetInt ("Player_Highscore"));
			
				}
			}
			//Displays the TotalScore on the Text.

			this.GetComponent<Text>().text = "Score : 00"+(int)  PlayerPrefs.GetFloat ("Player_Score") ;
		}

	}

}
