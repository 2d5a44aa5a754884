using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows random digits for two seconds, then the stored score without adding anything to it.
/// </summary>
public class DisplayScore : MonoBehaviour {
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
		// The digit count sizes the fake number, e.g. a score of 347 gives 3 digits and the fake
		// shows 4.
		string score = string.Empty + (int)PlayerPrefs.GetFloat ("Player_Score");
		digitsNumber = score.Length;
	}

	//Update(): Function that is executed on every frame.
	void Update () 
	{
		displayScoreText();
	}

	//CalculateScore() : Calculates the value of the Score but doesn't update the text. 
	public void CalculateScore()
	{
		//Obtains the score value in PlayerPrefs.
		float score = PlayerPrefs.GetFloat ("Player_Score");

		// Only the digit count is refreshed; the stored score is left unchanged.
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
			// The flag makes the recalculation happen only once after the two seconds end.
			if ( !scoreReady ) 
			{
				scoreReady = true;
				CalculateScore();
			}

			// Scores up to 9 get one more leading zero, e.g. 7 shows as 0007 and 42 as 0042.
			if ((int)PlayerPrefs.GetFloat ("Player_Score") > 9) {
				this.GetComponent<Text> ().text = "Score : 00" + (int)PlayerPrefs.GetFloat ("Player_Score");
			} 
			else 
			{
				this.GetComponent<Text> ().text = "Score : 000" + (int)PlayerPrefs.GetFloat ("Player_Score");
			}
		}
	}
}
